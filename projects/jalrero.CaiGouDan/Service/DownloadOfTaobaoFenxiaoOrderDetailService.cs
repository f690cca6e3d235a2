/*
 * Downloads distribution purchase orders and dealer requisition orders for one shop through the
 * Taobao open API and saves each order through the injected DAO. A run is chosen by order codes or
 * by a time range with optional statuses. GetOrderTotalResults is meant to be called before
 * Download: it sets the static _tatolCount, which the save threads compare with their shared
 * counter to decide when to raise DownloadEnded. On the query path each fetched page goes to its
 * own background thread, limited to five at a time by a semaphore, and Download waits on every
 * thread's event, in groups of 64, before it returns. Stop clears _stopThread and aborts the
 * tracked threads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.CaiGouDan.IDao;
using jalrero.CaiGouDan.IService;
using jalrero.CaiGouDan.DbEntity.ViewEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using jalrero.CaiGouDan.DbEntity;
using System.Threading;
using System.Collections;
using jalrero.CaiGouDan.DbEntity.Enum;

namespace jalrero.CaiGouDan.Service
{
    /// <summary>
    /// 下载淘宝分销订单详情服务类
    /// </summary>
    public class DownloadOfTaobaoFenxiaoOrderDetailService : CommonBaseService, IDownloadBaseService
    {
        /// <summary>
        /// Result of the current Download run. Save threads read its IsOk and TotalResults when
        /// they raise the end event, so Download replaces it at the start of each run and again
        /// once every page has been requested.
        /// </summary>
        DownloadMessage _message = new DownloadMessage();
        /// <summary>
        /// Lets at most five save threads write orders at the same time. The others block in
        /// WaitOne until a running thread releases its slot in its finally block.
        /// </summary>
        Semaphore semaphore = new Semaphore(5, 5);
        /// <summary>
        /// Static, so the lock serializes counter updates across every instance of this service,
        /// not only this one.
        /// </summary>
        private static readonly object _lockobj = new object();

        /// <summary>
        /// 是否请求完成
        /// </summary>
        private bool _requestFinish = false;

        /// <summary>
        /// 店铺
        /// </summary>
        private Sys_shop _sysShop;

        /// <summary>
        /// 是否覆盖商品属性
        /// </summary>
        private bool _isCover;

        /// <summary>
        /// 当前数
        /// </summary>
        private int _currentNum = 0;
        /// <summary>
        /// 当前总共数
        /// </summary>
        private static int _tatolCount = 0;

        /// <summary>
        /// Set by the save thread that raises DownloadEnded, so the event is raised once per run.
        /// Download reads it afterwards to decide whether it must raise the event itself.
        /// </summary>
        private bool _FirstIn = false;

        /// <summary>
        /// Save threads keep working only while this is true. Download sets it to true at the start
        /// of a run, and Stop sets it to false, which makes each thread abort itself before its
        /// next order.
        /// </summary>
        private bool _stopThread = false;
        /// <summary>
        /// Static map from managed thread id to save thread, used by Stop to abort them. Download
        /// replaces it with an empty dictionary each run, so Stop reaches only the threads started
        /// by the latest run.
        /// </summary>
        private static Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>();
        /// <summary>
        /// One ManualResetEvent per save thread, added before the thread starts and set when it
        /// finishes. Download waits on the whole list before it decides how the run ends.
        /// </summary>
        private List<EventWaitHandle> _waits = null;

        private IDownloadOfTaobaoFenxiaoOrderDetailDao _downloadOfTaobaoOrderDetailDao = null;
        public DownloadOfTaobaoFenxiaoOrderDetailService(IDownloadOfTaobaoFenxiaoOrderDetailDao DownloadOfTaobaoOrderDetailDao)
        {
            // Kept in a field because the save threads call SaveOrderDetail on it directly.
            _downloadOfTaobaoOrderDetailDao = DownloadOfTaobaoOrderDetailDao;
            // Also handed to the CommonBaseService base class through RegisterDao.
            RegisterDao(_downloadOfTaobaoOrderDetailDao);
        }

        /// <summary>
        /// 订单下载
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        public DownloadMessage Download(OrderConditionEntity orderConditionEntity)
        {
            // Resets per-run state. _tatolCount is not reset here, because GetOrderTotalResults
            // sets it for the same conditions before the run.
            _FirstIn = false;
            _currentNum = 0;
            _requestFinish = false;
            // True lets save threads proceed; a Stop from an earlier run is cleared here.
            _stopThread = true;
            
            _message = new DownloadMessage();
            // New collections, so events and threads from an earlier run are neither waited on nor
            // aborted.
            _threadList = new Dictionary<int, Thread>();
            _waits = new List<EventWaitHandle>();

            // Save threads read the shop id from _sysShop and the cover flag from _isCover rather
            // than from the condition entity, so both must be set before any page is handed off.
            var shop = ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            _sysShop = shop;
            _isCover = orderConditionEntity.IsCoverProperty;

            if (orderConditionEntity.IsSearchByCode)
            {
                // The by-code path saves each order on this thread and starts no save threads, so
                // _waits stays empty.
                _message = SaveOrderDetailByCode(orderConditionEntity);
            }
            else
            {
                // Assigning _message here, before _requestFinish is set, means any thread that
                // later sees _requestFinish true also reads this run's final totals.
                _message = SaveOrderDetailByCondition(orderConditionEntity);                
                // Marks that every page has been requested. A thread that reaches _tatolCount
                // before this may not end the run, because later pages could still be queued.
                _requestFinish = true;
                if (_waits.Count > 0)
                {
                    // Blocks until each save thread has set its event, whether it finished, failed
                    // or was aborted.
                    WaitAllThreadListClose(_waits);
                }
            }

            // _tatolCount comes from GetOrderTotalResults and stays 0 on the by-code path. In that
            // case the end event is raised here, because no worker does it. Otherwise the worker
            // that saves the last counted order raises it, or this does when that order was saved
            // before _requestFinish was set.
            if (_tatolCount == 0 || !_FirstIn)
            {
                // Only a successful run reports its TotalResults and goes on to refresh the shop's
                // session. A failed run reports zero successes.
                if (_message.IsOk)
                {
                    FireDownloadEnded(DataConvert.ToInt(_message.TotalResults), 0);
                    // Runs on this thread after the end event, so handlers see the download as
                    // ended before any session refresh happens.
                    RefreshToken(orderConditionEntity.ShopId);
                }
                else
                {
                    FireDownloadEnded(0, 0);
                }
            }

            // On the query path, TotalResults counts the orders handed to save threads, not the
            // orders the DAO stored.
            return _message;

        }

        /// <summary>
        /// 等待所有线程都关闭后，再进行操作
        /// 每次关闭最多64个线程
        /// </summary>
        /// <param name="waits"></param>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            // WaitHandle.WaitAll accepts at most 64 handles, so the list is split into groups of
            // 64 plus a remainder. For example, 150 handles give groups under keys 0 (handles
            // 0–63) and 1 (64–127), and the remaining 22 (128–149) go under key 3.
            Dictionary<int, List<EventWaitHandle>> dicWaits = new Dictionary<int, List<EventWaitHandle>>();
            // Fewer than 64 handles go straight to one WaitAll call in the else branch.
            if (waits.Count / 64 > 0)
            {
                // Number of full groups, for example 2 for 150 handles.
                int count = waits.Count / 64;
                int lasterCount = 0;
                for (int i = 0; i < count; i++)
                {
                    List<EventWaitHandle> tempWaits = new List<EventWaitHandle>();
                    int tempCount = 0;
                    // Copies handles i*64 through i*64+63 into group i.
                    for (int j = i * 64; j < (i + 1) * 64; j++)
                    {
                        tempWaits.Add(waits[j]);
                        tempCount++;
                    }
                    dicWaits.Add(i, tempWaits);
                }
                // The remainder is zero when the count is an exact multiple of 64, for example
                // 128, and then no extra group is added.
                if (waits.Count % 64 > 0)
                {
                    lasterCount = waits.Count - count * 64;
                }

                if (lasterCount > 0)
                {
                    List<EventWaitHandle> lasterWaits = new List<EventWaitHandle>();
                    int tempCount = 0;
                    for (int i = 0; i < lasterCount; i++)
                    {
                        lasterWaits.Add(waits[count * 64 + i]);
                        tempCount++;
                    }
                    // The remainder is stored under key count+1, so key count stays unused. The
                    // groups are waited on one after another, so the key values only need to be
                    // distinct.
                    dicWaits.Add(count + 1, lasterWaits);
                }

                // Each group is waited on in turn, and the method returns only after every handle
                // in every group is set.
                foreach (KeyValuePair<int, List<EventWaitHandle>> item in dicWaits)
                {
                    if (item.Value.Count > 0)
                    {
                        WaitHandle.WaitAll(item.Value.ToArray());
                    }
                }
            }
            else
            {
                // Reached only for 1 to 63 handles, since Download skips the call when the list is
                // empty.
                WaitHandle.WaitAll(waits.ToArray());
            }
        }

        /// <summary>
        /// [根据订单编号]--保存淘宝分销订单详情
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        private DownloadMessage SaveOrderDetailByCode(OrderConditionEntity orderConditionEntity)
        {
            // Builds its own message, which Download then stores in _message. Progress and
            // failures are reported as each code is processed.
            DownloadMessage message = new DownloadMessage();
            string failCode = string.Empty;
            int successNumber = 0;
            int errorNumber = 0;
            string _code = string.Empty;
            bool isDealerOrderCodes = false;
            bool isFenxiaoIds = false;

            // The first non-empty code list wins: distribution ids, then trade order ids, then
            // dealer order codes. isFenxiaoIds selects which request field the codes fill.
            if (!string.IsNullOrEmpty(orderConditionEntity.FenxOrderCodes))
            {
                _code = orderConditionEntity.FenxOrderCodes;
                isDealerOrderCodes = false;
                isFenxiaoIds = true;
            }
            else if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                _code = orderConditionEntity.OrderCodes;
                isDealerOrderCodes = false;
                isFenxiaoIds = false;
            }
            else if (!string.IsNullOrEmpty(orderConditionEntity.DealerOrderCodes))
            {
                _code = orderConditionEntity.DealerOrderCodes;
                isDealerOrderCodes = true;
            }

            if (!string.IsNullOrEmpty(_code))
            {
                // Dealer codes are sent in one query. On failure the whole code string is
                // recorded, and it is never written to the failed-code config.
                if (isDealerOrderCodes)
                {
                    bool result = SaveOrderDetailByCode(_code, orderConditionEntity.ShopId, message, orderConditionEntity.IsCoverProperty);
                    if (!result)
                    {
                        failCode = _code;
                    }
                }
                else
                {
                    try
                    {
                        // Trimming outer semicolons first means "123;" counts as one code, while
                        // "123;456;" becomes "123;456" and counts as two.
                        if (_code.Trim(';').IndexOf(";") >= 0)//多单编号
                        {
                            String codeString = _code.Trim(';');

                            string[] arrayCode = codeString.Split(';');
                            for (int i = 0; i < arrayCode.Length; i++)
                            {
                                // Line breaks are removed from each code so lists pasted one code
                                // per line still parse. A failure in one code does not stop the
                                // others.
                                bool result = SaveOrderDetailByCode(arrayCode[i].Replace("\r\n", ""), orderConditionEntity.ShopId, isFenxiaoIds, orderConditionEntity.IsCoverProperty);
                                if (result)
                                {
                                    successNumber++;
                                }
                                else
                                {
                                    errorNumber++;
                                    // Failed codes build up as a semicolon-terminated list, for
                                    // example "456;789;".
                                    failCode = failCode + arrayCode[i].Replace("\r\n", "") + ";";
                                }
                                // Reports the number of codes processed so far and the number that
                                // succeeded, one event per code.
                                FireProgressChanged(i + 1, successNumber, "已下载" + (i + 1) + "个订单。");
                            }
                            // Only successful codes count, so two successes out of three give
                            // TotalResults 2.
                            message.TotalResults = successNumber;
                        }
                        else//单个编号
                        {
                            bool result = SaveOrderDetailByCode(_code, orderConditionEntity.ShopId, isFenxiaoIds, orderConditionEntity.IsCoverProperty);
                            if (result)
                            {
                                message.TotalResults = 1;
                            }
                            else
                            {
                                message.TotalResults = 0;
                                failCode = _code;
                            }
                            FireProgressChanged(1, (int)message.TotalResults, "已下载1个订单");
                        }
                        // IsOk stays true even when some or all codes failed. Per-code failures
                        // show up only in failCode and TotalResults.
                        message.IsOk = true;
                    }
                    catch (Exception ex)
                    {
                        message.IsOk = false;
                        message.ErrorMessage = ex.Message;
                        Log.WriteLog(ex.Message);
                    }

                    // Saved even when empty, which replaces any failed-code list stored by an
                    // earlier run.
                    ToolServer.ConfigData.SetUserConfig("AppConfig", "CaiGouFailCode", "CaiGouCode", failCode);
                }
            }

            return message;
        }

        #region 根据订单编号下载（统一下载分销和经销订单）
        /// <summary>
        /// [根据订单编号]--按分销订单下载
        /// </summary>
        /// <param name="code"></param>
        /// <param name="shopId"></param>
        /// <param name="isFenxiaoId"></param>
        /// <param name="isCover"></param>
        /// <returns></returns>
        private bool SaveOrderDetailByCode(string code, int shopId, bool isFenxiaoId, bool isCover)
        {
            // Looks up one order by id. isFenxiaoId puts the parsed code in PurchaseOrderId;
            // otherwise it goes in TcOrderId.
            Top.Api.Request.FenxiaoOrdersGetRequest request = new Top.Api.Request.FenxiaoOrdersGetRequest();
            if (isFenxiaoId)
            {
                request.PurchaseOrderId = DataConvert.ToLong(code);
            }
            else
            {
                request.TcOrderId = DataConvert.ToLong(code);
            }
            // The full field list, the same one the paged query uses, so orders saved by code
            // carry the same data as orders saved by time range.
            request.Fields = "supplier_memo,fenxiao_id,pay_type,trade_type,distributor_from,id,status,buyer_nick,memo,tc_order_id,receiver,receiver.name,receiver.phone,receiver.mobile_phone,receiver.address,receiver.district,receiver.city,receiver.zip,receiver.state,shipping,logistics_company_name,logistics_id,isv_custom_key,isv_custom_value,end_time,supplier_flag,buyer_payment,order_messages,order_messages.message_time,order_messages.message_title,order_messages.message_content,order_messages.pic_url,sub_purchase_orders,sub_purchase_orders.status,sub_purchase_orders.refund_fee,sub_purchase_orders.id,sub_purchase_orders.fenxiao_id,sub_purchase_orders.sku_id,sub_purchase_orders.tc_order_id,sub_purchase_orders.item_id,sub_purchase_orders.order_200_status,sub_purchase_orders.auction_price,sub_purchase_orders.num,sub_purchase_orders.title,sub_purchase_orders.price,sub_purchase_orders.total_fee,sub_purchase_orders.distributor_payment,sub_purchase_orders.buyer_payment,sub_purchase_orders.bill_fee,sub_purchase_orders.sc_item_id,sub_purchase_orders.tc_preferential_type,sub_purchase_orders.tc_discount_fee,sub_purchase_orders.tc_adjust_fee,sub_purchase_orders.discount_fee,sub_purchase_orders.promotion_type,sub_purchase_orders.features,features.attr_key,features.attr_value,sub_purchase_orders.old_sku_properties,sub_purchase_orders.item_outer_id,sub_purchase_orders.sku_outer_id,sub_purchase_orders.sku_properties,sub_purchase_orders.snapshot_url,sub_purchase_orders.created,buyer_taobao_id,features,features.attr_key,features.attr_value,supplier_from,supplier_username,distributor_username,created,alipay_no,total_fee,post_fee,distributor_payment,snapshot_url,pay_time,consign_time,modified";
            try
            {
                var response = ToolServer.Taobao.Fenxiao.GetFenxiaoOrders(request, shopId);
                // An empty result list counts as a failed code.
                if (response.PurchaseOrders.Count <=0)
                {
                    return false;
                }
                else if (!response.IsError)
                {
                    if (response.PurchaseOrders == null || response.PurchaseOrders.Count == 0)
                    {
                        return false;
                    }
                    // Only the first returned purchase order is saved for a code.
                    _downloadOfTaobaoOrderDetailDao.SaveOrderDetail(response.PurchaseOrders[0], shopId, isCover);
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the request or from the DAO is logged and turns into a false
                // result for this code only.
                Log.WriteLog(ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// [根据订单编号]--按经销采购订单下载
        /// </summary>
        /// <param name="code"></param>
        /// <param name="shopId"></param>
        /// <param name="message"></param>
        /// <param name="isCover"></param>
        /// <returns></returns>
        private bool SaveOrderDetailByCode(string code, int shopId, DownloadMessage message, bool isCover)
        {
            // Dealer orders are looked up by id in one call for all codes.
            Top.Api.Request.FenxiaoDealerRequisitionorderQueryRequest request = new Top.Api.Request.FenxiaoDealerRequisitionorderQueryRequest();
            // Semicolons become commas, so "11;22" is sent as "11,22".
            request.DealerOrderIds = code.Replace(";", ",");

            try
            {
                Top.Api.Response.FenxiaoDealerRequisitionorderQueryResponse response = null;

                response = ToolServer.Taobao.Fenxiao.QueryDealerRequisitionorder(request, shopId);
                
                if (response == null)
                {
                    return false;
                }
                if (!response.IsError)
                {
                    // An empty result marks the whole message failed, not just one code.
                    if (response.DealerOrders == null || response.DealerOrders.Count == 0)
                    {
                        message.IsOk = false;
                        return false;
                    }
                    // Every returned order is saved. TotalResults is the number the API returned,
                    // which can differ from the number of codes sent.
                    foreach (var order in response.DealerOrders)
                    {
                        _downloadOfTaobaoOrderDetailDao.SaveOrderDetail(order, shopId, isCover);
                    }
                    message.TotalResults = response.DealerOrders.Count;
                    message.IsOk = true;
                }
                else
                {
                    // An API error response fails the message with no error text set.
                    message.IsOk = false;
                    return false;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);
                message.IsOk = false;
                return false;
            }

            return true;
        }
        #endregion

        #region 根据订单条件下载（统一下载分销和经销订单）
        /// <summary>
        /// [根据条件]--保存订单详情，包括分销和经销
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage SaveOrderDetailByCondition(OrderConditionEntity orderConditionEntity)
        {
            // One message is shared by both branches. With TradeType -1 the dealer branch runs
            // after the distribution branch and can overwrite IsOk and ErrorMessage, while
            // TotalResults keeps growing.
            DownloadMessage message = new DownloadMessage();
            if (orderConditionEntity.TradeType == 1 || orderConditionEntity.TradeType == -1)
            {//分销订单
                Top.Api.Request.FenxiaoOrdersGetRequest request = new Top.Api.Request.FenxiaoOrdersGetRequest();
                // Page size 50 also sets the page count, since SaveOrderDetail divides
                // TotalResults by it.
                request.PageSize = 50;
                // Filters by creation time when CreateOrUpdate matches the enum name, and by
                // update time otherwise.
                if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.新建时间.ToString())
                {
                    request.TimeType = "trade_time_type";
                }
                else
                {
                    request.TimeType = "update_time_type";
                }
                try
                {
                    DateTime dtStart = orderConditionEntity.StartTime;
                    DateTime dtEnd = orderConditionEntity.EndTime;
                    DateTime tempEnd = dtEnd;

                    bool isSave = false;
                    string ErrTime = string.Empty;


                    // The range is walked in windows of at most seven days (10080 minutes). A
                    // 20-day range becomes windows of 7, 7 and 6 days, and an empty or reversed
                    // range makes no request.
                    while (dtStart < dtEnd)
                    {
                        TimeSpan ts1 = dtEnd - dtStart;
                        if (ts1.TotalMinutes > 10080)
                        {
                            tempEnd = dtStart.AddDays(7);
                        }
                        else
                        {
                            tempEnd = dtEnd;
                        }
                        // The window goes in StartCreated and EndCreated for both time types;
                        // TimeType alone selects creation or update time.
                        request.StartCreated = dtStart;
                        request.EndCreated = tempEnd;

                        //按多种状态订单下载
                        if (!string.IsNullOrEmpty(orderConditionEntity.State))
                        {
                            // Each status is requested separately for the same window. Only the
                            // last status's isSave result is kept.
                            if (orderConditionEntity.State.Trim(';').IndexOf(";") >= 0)//多状态
                            {
                                String sState = orderConditionEntity.State.Trim(';');
                                string[] arryState = sState.Split(';');
                                foreach (var state in arryState)
                                {
                                    request.Status = state;
                                    isSave = SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                                }
                            }
                            else//单状态
                            {
                                request.Status = orderConditionEntity.State.TrimEnd(';');
                                isSave = SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                            }
                        }
                        else//不按状态过滤下载
                        {
                            isSave = SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                        }

                        // A failed request stops the remaining windows of this order type.
                        if (!message.IsOk)
                        {
                            break;
                        }
                        else
                        {
                            // Stores the start of the first window whose save returned false while
                            // the message is still OK, once per run, under the shop's
                            // OrderUpdateTime user setting.
                            if (!isSave && string.IsNullOrEmpty(ErrTime))
                            {
                                ErrTime = dtStart.ToString();
                                ToolServer.ConfigData.SetUserConfig("Download", "OrderUpdateTime", DataConvert.ToString(orderConditionEntity.ShopId), ErrTime);
                            }
                        }

                        // The next window starts where this one ended.
                        dtStart = tempEnd;
                    }
                }
                catch (Exception ex)
                {
                    // An exception zeroes TotalResults, discarding counts from earlier windows.
                    // With TradeType -1 the dealer branch still runs.
                    message.IsOk = false;
                    message.ErrorMessage = ex.Message;
                    message.TotalResults = 0;
                    Log.WriteLog(ex.Message);
                }

            }

            if (orderConditionEntity.TradeType == 0 || orderConditionEntity.TradeType == -1)
            {//经销订单
                Top.Api.Request.FenxiaoDealerRequisitionorderGetRequest request = new Top.Api.Request.FenxiaoDealerRequisitionorderGetRequest();
                // Identity and page size are fixed on every dealer list request.
                request.Identity = 1;
                request.PageSize = 50;

                try
                {
                    DateTime dtStart = orderConditionEntity.StartTime;
                    DateTime dtEnd = orderConditionEntity.EndTime;
                    DateTime tempEnd = dtEnd;

                    bool isSave = false;
                    string ErrTime = string.Empty;
                    while (dtStart < dtEnd)
                    {
                        TimeSpan ts1 = dtEnd - dtStart;
                        // Dealer windows span at most 30 days (43200 minutes). A 45-day range
                        // becomes windows of 30 and 15 days.
                        if (ts1.TotalMinutes > 43200)
                        {
                            tempEnd = dtStart.AddDays(30);
                        }
                        else
                        {
                            tempEnd = dtEnd;
                        }
                        request.StartDate = dtStart;
                        request.EndDate = tempEnd;

                        //按多种状态订单下载
                        if (!string.IsNullOrEmpty(orderConditionEntity.DealerState))
                        {
                            if (orderConditionEntity.DealerState.Trim(';').IndexOf(";") >= 0)//多状态
                            {
                                String sState = orderConditionEntity.DealerState.Trim(';');
                                string[] arryState = sState.Split(';');
                                foreach (var state in arryState)
                                {
                                    // Dealer statuses are parsed as numbers before they are sent.
                                    request.OrderStatus = DataConvert.ToLong(state);
                                    isSave = SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);

                                }
                            }
                            else//单状态
                            {
                                // TrimEnd drops a trailing semicolon so a single status such as
                                // "2;" parses as 2.
                                request.OrderStatus = DataConvert.ToLong(orderConditionEntity.DealerState.TrimEnd(';'));
                                isSave = SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                            }
                        }
                        else//不按状态过滤下载
                        {
                            isSave = SaveOrderDetail(message, request, orderConditionEntity.ShopId, orderConditionEntity.IsCoverProperty);
                        }
                        // A failed request stops the remaining dealer windows.
                        if (!message.IsOk)
                        {
                            break;
                        }
                        else
                        {
                            if (!isSave && string.IsNullOrEmpty(ErrTime))
                            {
                                // Same as the distribution branch: the start of the first failed
                                // window is stored once per run.
                                ErrTime = dtStart.ToString();
                                ToolServer.ConfigData.SetUserConfig("Download", "OrderUpdateTime", DataConvert.ToString(orderConditionEntity.ShopId), ErrTime);
                            }
                        }

                        dtStart = tempEnd;
                    }
                }
                catch (Exception ex)
                {
                    // An exception zeroes the shared TotalResults, including counts already added
                    // by the distribution branch.
                    message.IsOk = false;
                    message.ErrorMessage = ex.Message;
                    message.TotalResults = 0;
                    Log.WriteLog(ex.Message);
                }

            }


            return message;
        }

        /// <summary>
        /// [根据条件]--保存分销订单详情
        /// </summary>
        /// <param name="message"></param>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <param name="isCover"></param>
        /// <returns></returns>
        private bool SaveOrderDetail(DownloadMessage message, Top.Api.Request.FenxiaoOrdersGetRequest request, int shopId, bool isCover)
        {
            Top.Api.Response.FenxiaoOrdersGetResponse response = null;

            // The first call asks only for ids on page 1, which is enough to learn TotalResults
            // before the full pages are fetched.
            request.Fields = "id";
            request.PageNo = 1;
            response = ToolServer.Taobao.Fenxiao.GetFenxiaoOrders(request, shopId);
            bool isSave = true;
            if (response == null)
            {
                Log.WriteLog("FenxiaoOrdersGetResponse请求失败");
                message.IsOk = false;
                message.TotalResults = 0;
                message.ErrorMessage = "FenxiaoOrdersGetResponse请求失败";
                isSave = false;
            }
            else if (!response.IsError)
            {
                message.IsOk = true;
                // Number of pages rounded up: 120 orders at 50 per page gives 2.4, so 3 pages. A
                // total of 0 gives 0 pages, so no page is fetched.
                int iPageCount = DataConvert.ToInt(Math.Ceiling(Convert.ToDecimal(response.TotalResults) / request.PageSize.Value));

                // The full field list is set only after counting, and it applies to every page
                // request that follows.
                request.Fields = "supplier_memo,fenxiao_id,pay_type,trade_type,distributor_from,id,status,buyer_nick,memo,tc_order_id,receiver,receiver.name,receiver.phone,receiver.mobile_phone,receiver.address,receiver.district,receiver.city,receiver.zip,receiver.state,shipping,logistics_company_name,logistics_id,isv_custom_key,isv_custom_value,end_time,supplier_flag,buyer_payment,order_messages,order_messages.message_time,order_messages.message_title,order_messages.message_content,order_messages.pic_url,sub_purchase_orders,sub_purchase_orders.status,sub_purchase_orders.refund_fee,sub_purchase_orders.id,sub_purchase_orders.fenxiao_id,sub_purchase_orders.sku_id,sub_purchase_orders.tc_order_id,sub_purchase_orders.item_id,sub_purchase_orders.order_200_status,sub_purchase_orders.auction_price,sub_purchase_orders.num,sub_purchase_orders.title,sub_purchase_orders.price,sub_purchase_orders.total_fee,sub_purchase_orders.distributor_payment,sub_purchase_orders.buyer_payment,sub_purchase_orders.bill_fee,sub_purchase_orders.sc_item_id,sub_purchase_orders.tc_preferential_type,sub_purchase_orders.tc_discount_fee,sub_purchase_orders.tc_adjust_fee,sub_purchase_orders.discount_fee,sub_purchase_orders.promotion_type,sub_purchase_orders.features,features.attr_key,features.attr_value,sub_purchase_orders.old_sku_properties,sub_purchase_orders.item_outer_id,sub_purchase_orders.sku_outer_id,sub_purchase_orders.sku_properties,sub_purchase_orders.snapshot_url,sub_purchase_orders.created,buyer_taobao_id,features,features.attr_key,features.attr_value,supplier_from,supplier_username,distributor_username,created,alipay_no,total_fee,post_fee,distributor_payment,snapshot_url,pay_time,consign_time,modified";
                // Pages are fetched from the last one to the first.
                for (int i = iPageCount; i > 0; i--)
                {
                    request.PageNo = i;
                    response = ToolServer.Taobao.Fenxiao.GetFenxiaoOrders(request, shopId);
                    if (response == null)
                    {
                        // A missing response stops the remaining pages and zeroes TotalResults,
                        // although pages already handed off keep saving on their threads.
                        Log.WriteLog("TradesSoldGetResponse请求失败");
                        message.IsOk = false;
                        message.TotalResults = 0;
                        message.ErrorMessage = "TradesSoldGetResponse请求失败";
                        isSave = false;
                        break;
                    }
                    else if (!response.IsError)
                    {
                        if (response.PurchaseOrders != null)
                        {
                            // Each page goes to its own save thread. TotalResults counts the
                            // orders handed off, not the ones the DAO saved.
                            StartSave(response.PurchaseOrders);
                            message.TotalResults += response.PurchaseOrders.Count;
                        }
                    }
                    else
                    {
                        // An error page is logged and skipped; isSave and IsOk are left unchanged.
                        Log.WriteLog("获取订单列表第" + i + "页出错");
                        Log.WriteLog(response.Body);
                    }
                }
            }

            return isSave;
        }

        /// <summary>
        /// 开始保存
        /// </summary>
        /// <param name="Info"></param>
        private void StartSave(IList<Top.Api.Response.FenxiaoOrdersGetResponse.TopDpOrderDoDomain> Info)
        {
            // A dictionary with a single entry pairs the page with its completion event and is
            // passed to the thread as its one object argument.
            Dictionary<EventWaitHandle, IList<Top.Api.Response.FenxiaoOrdersGetResponse.TopDpOrderDoDomain>> dicEwhOrder = new Dictionary<EventWaitHandle, IList<Top.Api.Response.FenxiaoOrdersGetResponse.TopDpOrderDoDomain>>();
            ManualResetEvent wait1 = new ManualResetEvent(false);
            // The event is added to _waits before the thread starts, so Download will wait on it
            // even if the thread finishes at once.
            _waits.Add(wait1);
            Thread threadDX = new Thread(new ParameterizedThreadStart(SaveOrderDX));
            // A background thread does not keep the process alive after the foreground threads
            // exit.
            threadDX.IsBackground = true;
            dicEwhOrder.Add(wait1, Info);
            threadDX.Start(dicEwhOrder);
            // Registered for Stop. The check keeps Add from throwing if a thread id repeats.
            if (!_threadList.ContainsKey(threadDX.ManagedThreadId))
            {
                _threadList.Add(threadDX.ManagedThreadId, threadDX);
            }
        }

        /// <summary>
        /// 保存分销信息
        /// </summary>
        /// <param name="dicEwhorder"></param>
        private void SaveOrderDX(object dicEwhorder)
        {
            // Waits for one of the five semaphore slots before saving anything.
            try
            {
                semaphore.WaitOne();
            }
            catch (ThreadAbortException)
            {
                foreach (EventWaitHandle ewh in ((System.Collections.IDictionary)dicEwhorder).Keys)
                {
                    ewh.Set();
                }
            }
            // The dictionary holds the single event and page built by StartSave.
            Dictionary<EventWaitHandle, IList<Top.Api.Response.FenxiaoOrdersGetResponse.TopDpOrderDoDomain>> dicOrder = (Dictionary<EventWaitHandle, IList<Top.Api.Response.FenxiaoOrdersGetResponse.TopDpOrderDoDomain>>)dicEwhorder;
            foreach (KeyValuePair<EventWaitHandle, IList<Top.Api.Response.FenxiaoOrdersGetResponse.TopDpOrderDoDomain>> item in dicOrder)
            {
                IList<Top.Api.Response.FenxiaoOrdersGetResponse.TopDpOrderDoDomain> listOrder = item.Value;
                try
                {
                    foreach (Top.Api.Response.FenxiaoOrdersGetResponse.TopDpOrderDoDomain info in listOrder)
                    {
                        // Stop has cleared the flag, so the thread aborts itself. The abort passes
                        // through the catch below, which logs it, and the finally block still
                        // releases the slot and sets the event.
                        if (!_stopThread)
                        {
                            Thread.CurrentThread.Abort();
                            break;
                        }
                        if (info != null)
                        {
                            // Uses the shop and cover flag that Download stored in fields before
                            // the pages were requested.
                            _downloadOfTaobaoOrderDetailDao.SaveOrderDetail(info, _sysShop.Id, _isCover);
                            // The shared counter is updated under the static lock. Both progress
                            // arguments carry the running total of saved orders.
                            lock (_lockobj)
                            {
                                _currentNum++;
                                FireProgressChanged(_currentNum, _currentNum, "已下载" + _currentNum + "个订单");
                            }
                            // Raises the end event once, when the saved count reaches the total
                            // from GetOrderTotalResults after every page was requested. For
                            // example, with _tatolCount 120 the thread that saves the 120th order
                            // after _requestFinish is set raises it.
                            if (_currentNum >= _tatolCount && _requestFinish && !_FirstIn)
                            {
                                _FirstIn = true;
                                if (_message.IsOk)
                                {
                                    FireDownloadEnded(DataConvert.ToInt(_message.TotalResults), 0);
                                }
                                else
                                {
                                    FireDownloadEnded(0, 0);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The catch surrounds the whole page, so an exception while saving one order
                    // skips the rest of that page.
                    Log.WriteLog("保存订单失败,原因：" + ex.ToString());
                }
                finally
                {
                    // Runs however the page ended: releases the semaphore slot, sets the event
                    // Download waits on, then aborts the thread. The dictionary has one entry, so
                    // no later entry is skipped.
                    semaphore.Release();
                    item.Key.Set();
                    Thread.CurrentThread.Abort();
                }
            }
        }
        #endregion

        #region 根据经销订单查询条件下载
        /// <summary>
        /// [根据条件]--保存经销分销订单详情
        /// </summary>
        /// <param name="message"></param>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <param name="isCover"></param>
        private bool SaveOrderDetail(DownloadMessage message, Top.Api.Request.FenxiaoDealerRequisitionorderGetRequest request, int shopId, bool isCover)
        {
            // Unlike the distribution query, the first dealer call already uses the full request,
            // and only its TotalResults is read before the pages are fetched.
            Top.Api.Response.FenxiaoDealerRequisitionorderGetResponse response = null;

            response = ToolServer.Taobao.Fenxiao.GetDealerRequisitionorder(request, shopId);
            bool isSave = true;
            if (response == null)
            {
                Log.WriteLog("FenxiaoOrdersGetResponse请求失败");
                message.IsOk = false;
                message.TotalResults = 0;
                message.ErrorMessage = "FenxiaoOrdersGetResponse请求失败";
                isSave = false;
            }
            else if (!response.IsError)
            {
                message.IsOk = true;
                // Page count rounded up with the same formula, for example 51 orders give 2 pages.
                int iPageCount = DataConvert.ToInt(Math.Ceiling(Convert.ToDecimal(response.TotalResults) / request.PageSize.Value));

                // Dealer pages are also fetched from the last one to the first, each handed to its
                // own save thread.
                for (int i = iPageCount; i > 0; i--)
                {
                    request.PageNo = i;
                    response = ToolServer.Taobao.Fenxiao.GetDealerRequisitionorder(request, shopId);
                    if (response == null)
                    {
                        Log.WriteLog("TradesSoldGetResponse请求失败");
                        message.IsOk = false;
                        message.TotalResults = 0;
                        message.ErrorMessage = "TradesSoldGetResponse请求失败";
                        isSave = false;
                        break;
                    }
                    else if (!response.IsError)
                    {
                        if (response.DealerOrders != null)
                        {
                            // Each page of dealer orders goes to a thread running SaveOrderJX.
                            StartSave(response.DealerOrders);
                            message.TotalResults += response.DealerOrders.Count;
                        }
                    }
                    else
                    {
                        // An error page is logged and skipped, as in the distribution version.
                        Log.WriteLog("获取订单列表第" + i + "页出错");
                        Log.WriteLog(response.Body);
                    }
                }
            }

            return isSave;
        }

        /// <summary>
        /// 开始保存
        /// </summary>
        /// <param name="Info"></param>
        private void StartSave(IList<Top.Api.Domain.DealerOrder> Info)
        {
            // Same handoff as the distribution version, with dealer order lists.
            Dictionary<EventWaitHandle, IList<Top.Api.Domain.DealerOrder>> dicEwhOrder = new Dictionary<EventWaitHandle, IList<Top.Api.Domain.DealerOrder>>();
            ManualResetEvent wait1 = new ManualResetEvent(false);
            // Registered before the thread starts, so Download always waits on it.
            _waits.Add(wait1);
            Thread threadJX = new Thread(new ParameterizedThreadStart(SaveOrderJX));
            threadJX.IsBackground = true;
            dicEwhOrder.Add(wait1, Info);
            threadJX.Start(dicEwhOrder);
            // Registered for Stop.
            if (!_threadList.ContainsKey(threadJX.ManagedThreadId))
            {
                _threadList.Add(threadJX.ManagedThreadId, threadJX);
            }
        }

        /// <summary>
        /// 保存经销信息
        /// </summary>
        /// <param name="dicEwhorder"></param>
        private void SaveOrderJX(object dicEwhorder)
        {
            // Blocks for a semaphore slot shared with the distribution save threads, so at most
            // five save threads of either kind run at once.
            try
            {
                semaphore.WaitOne();
            }
            catch (ThreadAbortException)
            {
                foreach (EventWaitHandle ewh in ((System.Collections.IDictionary)dicEwhorder).Keys)
                {
                    ewh.Set();
                }
            }
            Dictionary<EventWaitHandle, IList<Top.Api.Domain.DealerOrder>> dicOrder = (Dictionary<EventWaitHandle, IList<Top.Api.Domain.DealerOrder>>)dicEwhorder;
            foreach (KeyValuePair<EventWaitHandle, IList<Top.Api.Domain.DealerOrder>> item in dicOrder)
            {
                IList<Top.Api.Domain.DealerOrder> listOrder = item.Value;
                try
                {
                    foreach (Top.Api.Domain.DealerOrder info in listOrder)
                    {
                        // Stop has cleared the flag: the thread aborts itself, and the finally
                        // block still runs.
                        if (!_stopThread)
                        {
                            Thread.CurrentThread.Abort();
                            break;
                        }
                        if (info != null)
                        {
                            // Stores the dealer order with the shop id and cover flag saved by
                            // Download.
                            _downloadOfTaobaoOrderDetailDao.SaveOrderDetail(info, _sysShop.Id, _isCover);
                            lock (_lockobj)
                            {
                                _currentNum++;
                                FireProgressChanged(_currentNum, _currentNum, "已下载" + _currentNum + "个订单");
                            }
                            // Same single end-event check as the distribution threads, sharing
                            // _currentNum and _FirstIn with them.
                            if (_currentNum >= _tatolCount && _requestFinish && !_FirstIn)
                            {
                                _FirstIn = true;
                                if (_message.IsOk)
                                {
                                    FireDownloadEnded(DataConvert.ToInt(_message.TotalResults), 0);
                                }
                                else
                                {
                                    FireDownloadEnded(0, 0);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logs the failure; the remaining orders of this page are skipped.
                    Log.WriteLog("保存订单失败,原因：" + ex.ToString());
                }
                finally
                {
                    // Releases the slot, signals Download and ends the thread.
                    semaphore.Release();
                    item.Key.Set();
                    Thread.CurrentThread.Abort();
                }
            }
        }
        #endregion

        /// <summary>
        /// 停止线程
        /// </summary>
        public void Stop()
        {
            // Clearing the flag makes any save thread still running abort itself before its next
            // order. The loop below also aborts each tracked thread directly.
            _stopThread = false;
            try
            {
                // The keys are copied into a list so the threads can be reached by index.
                List<int> _keys = new List<int>(_threadList.Keys);
                for (int i = 0; i < _keys.Count; i++)
                {
                    if (_threadList[_keys[i]].IsAlive || _threadList[_keys[i]] != null)
                    {
                        // Aborting a thread blocked in WaitOne triggers its catch, which sets its
                        // event so Download's wait can finish.
                        _threadList[_keys[i]].Abort();
                    }
                }
            }
            catch
            {
                // Any exception while aborting is swallowed, and the remaining threads in the list
                // are not visited.
                _stopThread = false;
            }
        }

        /// <summary>
        /// 获取订单总数
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        public DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity)
        {
            // Reset first, so the by-code path leaves the total at 0. Download reads that 0 as the
            // signal to raise DownloadEnded itself.
            _tatolCount = 0;
            if (orderConditionEntity.IsSearchByCode)
            {
                return GetOrderTotalResultsByCode(orderConditionEntity);
            }

            DownloadMessage _message = GetOrderTotalResultsByCondition(orderConditionEntity);

            // Only the query path stores a total for the save threads to reach. Its TotalResults
            // is the sum over all windows and statuses.
            _tatolCount = DataConvert.ToInt(_message.TotalResults);

            return _message;

        }

        /// <summary>
        /// [根据编号]获取订单数量
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage GetOrderTotalResultsByCode(OrderConditionEntity orderConditionEntity)
        {
            DownloadMessage message = new DownloadMessage();
            message.IsOk = true;
            string _code = string.Empty;

            // Same priority as SaveOrderDetailByCode, so the count refers to the same code list
            // that will be downloaded.
            if (!string.IsNullOrEmpty(orderConditionEntity.FenxOrderCodes))
            {
                _code = orderConditionEntity.FenxOrderCodes;
            }
            else if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                _code = orderConditionEntity.OrderCodes;

            }
            else if (!string.IsNullOrEmpty(orderConditionEntity.DealerOrderCodes))
            {
                _code = orderConditionEntity.DealerOrderCodes;
            }


            if (!string.IsNullOrEmpty(_code))
            {
                // After trimming outer semicolons the code count is the number of segments.
                // "1;2;3;" gives 3, and empty segments count too, so "1;;2" also gives 3.
                if (_code.Trim(';').IndexOf(";") >= 0)//多单编号
                {
                    String codeString = _code.Trim(';');

                    string[] arrayCode = codeString.Split(';');
                    message.TotalResults = arrayCode.Length;
                }
                else
                {
                    message.TotalResults = 1;
                }
            }

            // IsOk is true even when no code list is given, and then TotalResults is left at its
            // default.
            return message;
        }

        /// <summary>
        /// [根据条件]--获取订单数量
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage GetOrderTotalResultsByCondition(OrderConditionEntity orderConditionEntity)
        {
            // Walks the same windows and statuses as SaveOrderDetailByCondition, so the summed
            // TotalResults matches the orders the download will request.
            DownloadMessage message = new DownloadMessage();

            if (orderConditionEntity.TradeType == 1 || orderConditionEntity.TradeType == -1)
            {//分销订单
                Top.Api.Request.FenxiaoOrdersGetRequest request = new Top.Api.Request.FenxiaoOrdersGetRequest();
                request.PageSize = 50;
                if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.新建时间.ToString())
                {
                    request.TimeType = "trade_time_type";
                }
                else
                {
                    request.TimeType = "update_time_type";
                }
                try
                {
                    DateTime dtStart = orderConditionEntity.StartTime;
                    DateTime dtEnd = orderConditionEntity.EndTime;
                    DateTime tempEnd = dtEnd;

                    while (dtStart < dtEnd)
                    {
                        TimeSpan ts1 = dtEnd - dtStart;
                        // Seven-day windows, matching the download path.
                        if (ts1.TotalMinutes > 10080)
                        {
                            tempEnd = dtStart.AddDays(7);
                        }
                        else
                        {
                            tempEnd = dtEnd;
                        }
                        request.StartCreated = dtStart;
                        request.EndCreated = tempEnd;

                        //按多种状态订单下载
                        if (!string.IsNullOrEmpty(orderConditionEntity.State))
                        {
                            if (orderConditionEntity.State.Trim(';').IndexOf(";") >= 0)//多状态
                            {
                                String sState = orderConditionEntity.State.Trim(';');
                                string[] arryState = sState.Split(';');
                                // Adds the count for each status in this window and stops at the
                                // first failed request.
                                foreach (var state in arryState)
                                {
                                    request.Status = state;
                                    GetMessage(message, request, orderConditionEntity.ShopId);
                                    if (!message.IsOk)
                                    {
                                        break;
                                    }
                                }
                            }
                            else//单状态
                            {
                                request.Status = orderConditionEntity.State.TrimEnd(';');
                                GetMessage(message, request, orderConditionEntity.ShopId);
                            }
                        }
                        else//不按状态过滤下载
                        {
                            GetMessage(message, request, orderConditionEntity.ShopId);
                        }
                        // A failed request ends counting for the distribution branch. With
                        // TradeType -1 the dealer branch still runs and may set IsOk back to true.
                        if (!message.IsOk)
                        {
                            break;
                        }
                        dtStart = tempEnd;
                    }
                }
                catch (Exception ex)
                {
                    message.IsOk = false;
                    message.ErrorMessage = ex.Message;
                    // An exception zeroes the shared total, so Download would then have no count
                    // to reach.
                    message.TotalResults = 0;
                    Log.WriteLog(ex.Message);
                }

            }

            if (orderConditionEntity.TradeType == 0 || orderConditionEntity.TradeType == -1)
            {//经销订单
                Top.Api.Request.FenxiaoDealerRequisitionorderGetRequest request = new Top.Api.Request.FenxiaoDealerRequisitionorderGetRequest();
                // Sets only Identity; the page size does not affect the TotalResults read here.
                request.Identity = 1;

                try
                {
                    DateTime dtStart = orderConditionEntity.StartTime;
                    DateTime dtEnd = orderConditionEntity.EndTime;
                    DateTime tempEnd = dtEnd;


                    while (dtStart < dtEnd)
                    {
                        TimeSpan ts1 = dtEnd - dtStart;
                        // Thirty-day windows, matching the dealer download path.
                        if (ts1.TotalMinutes > 43200)
                        {
                            tempEnd = dtStart.AddDays(30);
                        }
                        else
                        {
                            tempEnd = dtEnd;
                        }
                        request.StartDate = dtStart;
                        request.EndDate = tempEnd;

                        //按多种状态订单下载
                        if (!string.IsNullOrEmpty(orderConditionEntity.DealerState))
                        {
                            if (orderConditionEntity.DealerState.Trim(';').IndexOf(";") >= 0)//多状态
                            {
                                String sState = orderConditionEntity.DealerState.Trim(';');
                                string[] arryState = sState.Split(';');
                                // Counts each dealer status and stops at the first failed request.
                                foreach (var state in arryState)
                                {
                                    request.OrderStatus = DataConvert.ToLong(state);
                                    GetMessage(message, request, orderConditionEntity.ShopId);
                                    if (!message.IsOk)
                                    {
                                        break;
                                    }
                                }
                            }
                            else//单状态
                            {
                                request.OrderStatus = DataConvert.ToLong(orderConditionEntity.DealerState.TrimEnd(';'));
                                GetMessage(message, request, orderConditionEntity.ShopId);
                            }
                        }
                        else//不按状态下载
                        {
                            GetMessage(message, request, orderConditionEntity.ShopId);
                        }
                        if (!message.IsOk)
                        {
                            break;
                        }
                        dtStart = tempEnd;
                    }
                }
                catch (Exception ex)
                {
                    message.IsOk = false;
                    message.ErrorMessage = ex.Message;
                    // An exception zeroes the total, including counts added by the distribution
                    // branch.
                    message.TotalResults = 0;
                    Log.WriteLog(ex.Message);
                }

            }


            return message;
        }

        /// <summary>
        /// 根据经销订单查询条件获取订单总数
        /// </summary>
        /// <param name="message"></param>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        private void GetMessage(DownloadMessage message, Top.Api.Request.FenxiaoDealerRequisitionorderGetRequest request, int shopId)
        {
            // Adds one query's TotalResults to the running sum in message.
            Top.Api.Response.FenxiaoDealerRequisitionorderGetResponse response = null;

            response = ToolServer.Taobao.Fenxiao.GetDealerRequisitionorder(request, shopId);
            // A missing response marks the message failed and keeps the sum counted so far.
            if (response == null)
            {
                Log.WriteLog("FenxiaoOrdersGetResponse请求失败");
                message.IsOk = false;
                message.TotalResults = message.TotalResults;
                message.ErrorMessage = "FenxiaoOrdersGetResponse请求失败";
                return;
            }
            else if (!response.IsError)
            {
                // An error response leaves the message unchanged, so IsOk keeps whatever the
                // previous call set.
                message.IsOk = true;
                message.TotalResults += response.TotalResults;
            }
        }

        /// <summary>
        /// 根据分销订单查询条件获取订单总数
        /// </summary>
        /// <param name="message"></param>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        private void GetMessage(DownloadMessage message, Top.Api.Request.FenxiaoOrdersGetRequest request, int shopId)
        {
            // Distribution counterpart of the dealer GetMessage: adds TotalResults to the running
            // sum.
            Top.Api.Response.FenxiaoOrdersGetResponse response = null;

            response = ToolServer.Taobao.Fenxiao.GetFenxiaoOrders(request, shopId);
            // A missing response fails the message and keeps the sum counted so far.
            if (response == null)
            {
                Log.WriteLog("FenxiaoOrdersGetResponse请求失败");
                message.IsOk = false;
                message.TotalResults = message.TotalResults;
                message.ErrorMessage = "FenxiaoOrdersGetResponse请求失败";
                return;
            }
            else if (!response.IsError)
            {
                // Only a successful response adds to the sum or sets IsOk.
                message.IsOk = true;
                message.TotalResults += response.TotalResults;
            }
        }

        #region
        public string ToolCode { get; set; }

        /// <summary>
        /// On the query path these are raised on save threads, so handlers run off the thread that
        /// called Download.
        /// </summary>
        public event DownloadDetailProgressChanged ProgressChanged;
        public event DownloadOrderEnded DownloadEnded;
        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        private void FireProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(downloadedCount, sucCount, downloadProgressInfo);
            }
        }

        /// <summary>
        /// Raised once per run: by Download on the by-code path or when no thread raised it,
        /// otherwise by the save thread that reaches the total.
        /// </summary>
        private void FireDownloadEnded(int successCount, int failCount)
        {
            if (DownloadEnded != null)
            {
                DownloadEnded(successCount, failCount);
            }
        }

        #endregion

        /// <summary>
        /// Refreshes the shop's Taobao session after a successful download, when no refresh time is
        /// stored or the last one is old enough.
        /// </summary>
        private void RefreshToken(int shopId)
        {
            // The last refresh time is stored per shop under RefreshTaobaoSession/RefreshTime.
            string lastrefreshTime = ToolServer.ConfigData.GetUserConfig("RefreshTaobaoSession", "RefreshTime", DataConvert.ToString(shopId), "");
            if (string.IsNullOrEmpty(lastrefreshTime))
            {
                // With no stored time, the refresh is attempted at once. The time is stored only
                // if it succeeds, so a failed refresh is tried again after the next download.
                bool pd= ToolServer.ShopData.RefreshTaobaoSession(shopId);
                if (pd)
                {
                    ToolServer.ConfigData.SetUserConfig("RefreshTaobaoSession", "RefreshTime", DataConvert.ToString(shopId), DataConvert.ToString(ToolServer.Taobao.TaobaoTime));
                }
            }
            else
            {
                // Days counts whole days, so the test needs at least two full days: 36 hours gives
                // 1 and skips the refresh, while 48 hours gives 2 and refreshes.
                if ((ToolServer.Taobao.TaobaoTime - DataConvert.ToDateTime(lastrefreshTime)).Days > 1)
                {
                    bool pd = ToolServer.ShopData.RefreshTaobaoSession(shopId);
                    if (pd)
                    {
                        // Stores the time from ToolServer.Taobao.TaobaoTime, the same source this
                        // check subtracts from.
                        ToolServer.ConfigData.SetUserConfig("RefreshTaobaoSession", "RefreshTime", DataConvert.ToString(shopId), DataConvert.ToString(ToolServer.Taobao.TaobaoTime));
                    }
                }
            }

        }
    }
}
