/*
 * Downloads Amazon orders with their line items through the ToolServer Amazon client, saves them
 * via the DAO, and reports through the ProgressChanged and DownloadEnded events. Searches by order
 * code fetch each code in turn on the calling thread. For a time-window search,
 * GetOrderTotalResults must run first: it pages the order list into the static _orderList and sets
 * _totalCount. Download then splits that list over up to five background threads and waits for
 * them. The threads share static counters and a thread registry, which Stop uses to abort threads
 * still running, and failed codes are saved to the user config.
 */
using MarketplaceWebServiceOrders.Model;
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Threading;
using jalrero.AmazonOrderPrint.DbEntity.ViewEntity;
using jalrero.AmazonOrderPrint.IDao;
using jalrero.AmazonOrderPrint.IService;
using Renrafen.ToolBox.Tool;
using jalrero.AmazonOrderPrint.DbEntity.Enum;


namespace jalrero.AmazonOrderPrint.Service
{
    public class DownloadOfAmazonOrderDetailService : CommonBaseService, IDownloadBaseService
    {
        IDownloadOfAmazonOrderDetailDao _downloadOfAmazonOrderDetailDao;
        public DownloadOfAmazonOrderDetailService(IDownloadOfAmazonOrderDetailDao DownloadOfAmazonOrderDetailDao)
        {
            _downloadOfAmazonOrderDetailDao = DownloadOfAmazonOrderDetailDao;
            // RegisterDao is defined on CommonBaseService; the DAO is handed to it as well as kept
            // in the field for the save calls.
            this.RegisterDao(_downloadOfAmazonOrderDetailDao);
        }

        /// <summary>
        /// Completion handles for the worker threads of the current Download; the list is recreated
        /// at the start of each Download call.
        /// </summary>
        List<EventWaitHandle> _waits;
        /// <summary>
        /// Result of the current Download; worker threads read its IsOk and TotalResults when
        /// deciding what DownloadEnded reports.
        /// </summary>
        DownloadMessage _message;
        /// <summary>
        /// Orders found by the last time-window count; being static, it is shared by every instance
        /// and is the list Download hands to the worker threads.
        /// </summary>
        static List<Order> _orderList = new List<Order>();
        int _shopId;
        /// <summary>
        /// Order total from the last time-window count; GetOrderTotalResults resets it to zero, and
        /// code searches leave it there.
        /// </summary>
        static int _totalCount;
        /// <summary>
        /// Orders processed so far by the worker threads, successful or not; the workers increment
        /// it under _objectLock.
        /// </summary>
        static int _currCount;
        /// <summary>
        /// Failed downloads among _currCount, updated alongside it under the same lock.
        /// </summary>
        static int _failCount;
        /// <summary>
        /// Failed order ids, each followed by ';', e.g. "A;B;"; written to the user config when the
        /// download ends.
        /// </summary>
        string _failCode;
        /// <summary>
        /// Worker threads keyed by ManagedThreadId, static so Stop can reach them; each worker
        /// removes its own entry in its finally block.
        /// </summary>
        static Dictionary<int, Thread> _threadLsit = new Dictionary<int, Thread>();
        private static readonly object _objectLock = new object();//for thread locker
        /// <summary>
        /// Set by Download only after _message holds the result of SaveOrderDetailByCondition, so a
        /// worker that finishes early does not raise DownloadEnded from the empty message created
        /// at the start of Download.
        /// </summary>
        private bool _requestFinish;
        /// <summary>
        /// Guards DownloadEnded on the time-window path: whichever of Download or a worker thread
        /// first sees all orders counted sets it and raises the event.
        /// </summary>
        private bool _FirstIn;

        public string ToolCode { get; set; }

        /// <summary>
        /// 获取(时间段或者单号)订单
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        public jalrero.AmazonOrderPrint.DbEntity.ViewEntity.DownloadMessage Download(OrderConditionEntity orderConditionEntity)
        {
            // Clears the per-run state; _totalCount is not reset here because it must keep the
            // value set by the preceding GetOrderTotalResults call.
            _FirstIn = false;
            _requestFinish = false;
            _currCount = 0;
            _failCount = 0;
            _failCode = string.Empty;
            // The worker threads read the shop id from this field, since SaveOrder receives only
            // the orders.
            _shopId = orderConditionEntity.ShopId;
            _message = new DownloadMessage();
            _waits = new List<EventWaitHandle>();
            // Code searches run synchronously and raise their own progress; after
            // GetOrderTotalResults, _totalCount is zero for them, so DownloadEnded comes from the
            // zero-total check at the end of this method.
            if (orderConditionEntity.IsSearchByCode)
            {
                _message = SaveOrderDetailByCode(orderConditionEntity);
            }
            else
            {
                // Starts the worker threads and returns at once, with TotalResults set to the
                // number of queued orders.
                _message = SaveOrderDetailByCondition(orderConditionEntity);
                _requestFinish = true;

                //等待所有线程处理完成
                if (_waits.Count > 0)
                {
                    // Blocks the calling thread until every worker has set its event in its
                    // finally block.
                    WaitAllThreadListClose(_waits);
                }
                // If the workers all finished before _requestFinish was set, none of them raised
                // DownloadEnded, so it is raised here instead; _FirstIn keeps it from being raised
                // twice.
                if (_totalCount > 0 && _currCount >= _totalCount && _FirstIn == false)
                {
                    _FirstIn = true;
                    if (_message.IsOk)
                    {
                        // The success count is the queued total minus failures; e.g. 20 orders
                        // with 3 failures raises DownloadEnded(17, 3).
                        FireDownloadEnded(DataConvert.ToInt(_message.TotalResults) - _failCount, _failCount);
                        try
                        {
                            // Stores the ';'-joined failed order ids; a config write error is
                            // logged rather than thrown.
                            ToolServer.ConfigData.SetUserConfig("AppConfig", "AmazonFailCode", "AmazonCode", _failCode);
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(ex.Message);
                        }
                    }
                    else
                    {
                        FireDownloadEnded(0, 0);
                    }
                }
            }
            // A total of zero means no worker thread will ever reach its end-of-download check, so
            // DownloadEnded is raised here; otherwise a worker thread in SaveOrder, or this method
            // after the wait, raises it.
            if (_totalCount == 0)
            {
                if (_message.IsOk)
                    FireDownloadEnded(DataConvert.ToInt(_message.TotalResults), 0);
                else
                    FireDownloadEnded(0, 0);
            }
            return _message;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="waits"></param>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {

            // WaitHandle.WaitAll accepts at most 64 handles, so larger lists are waited on in
            // groups of 64, one group after another.
            Dictionary<int, List<EventWaitHandle>> threadListGroup = new Dictionary<int, List<EventWaitHandle>>();

            if (waits.Count / 64 > 0)
            {
                // Example: 130 handles give m = 2 full groups under keys 0 and 1, and n = 2
                // leftover handles, which go under key m + 1 = 3.
                int m = waits.Count / 64;//组数
                int n = 0;
                for (int i = 0; i < m; i++)
                {
                    List<EventWaitHandle> waitLists = new List<EventWaitHandle>();
                    int x = 0;
                    for (int j = i * 64; j < ((i + 1) * 64); j++)
                    {
                        waitLists.Add(waits[j]);
                        x++;
                    }


                    threadListGroup.Add(i, waitLists);
                }

                if (waits.Count % 64 > 0)
                {
                    n = waits.Count - m * 64;
                }


                if (n > 0)
                {
                    List<EventWaitHandle> waitLists = new List<EventWaitHandle>();
                    int x = 0;
                    for (int j = 0; j < n; j++)
                    {
                        waitLists.Add(waits[m * 64 + j]);
                        x++;
                    }

                    threadListGroup.Add(m + 1, waitLists);
                }

                // Each group is waited on fully before the next, so the method returns only after
                // every handle has been signalled.
                foreach (KeyValuePair<int, List<EventWaitHandle>> item in threadListGroup)
                {
                    if (item.Value.Count > 0)
                    {
                        WaitHandle.WaitAll(item.Value.ToArray());
                    }
                }
            }
            else
            {
                // Fewer than 64 handles fit in a single WaitAll call; exactly 64 takes the grouped
                // branch with one group and no remainder.
                WaitHandle.WaitAll(waits.ToArray());
            }
        }

        /// <summary>
        /// 获取(时间段或者单号)订单总数
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        public DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity)
        {
            // Reset first, so a code search, which never sets it, leaves Download on its
            // zero-total path.
            _totalCount = 0;
            if (orderConditionEntity.IsSearchByCode)
            {
                return GetOrderTotalResultsByCode(orderConditionEntity); ;
            }
            else
            {
                DownloadMessage result = GetOrderTotalResultByCondition(orderConditionEntity);
                // Saved so the worker threads and Download can tell when every order has been
                // processed.
                _totalCount = DataConvert.ToInt(result.TotalResults);
                return result;
            }
        }

        /// <summary>
        /// 通过单号获取当前页订单数
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage GetOrderTotalResultsByCode(OrderConditionEntity orderConditionEntity)
        {
            // Counts codes without contacting Amazon: leading and trailing ';' are trimmed and the
            // rest is split on ';', so ";A;B;" gives 2 and "A;;B" gives 3. Null or empty
            // OrderCodes leaves TotalResults unset with IsOk true.
            DownloadMessage message = new DownloadMessage();
            message.IsOk = true;
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                string byCodes = orderConditionEntity.OrderCodes.Trim(';');
                if (byCodes.IndexOf(";") >= 0)
                {
                    string code=byCodes.Trim(';');
                    string[] codes = code.Split(';');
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
        /// 根据下载类型设置状态
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        private DownloadMessage GetOrderTotalResultByCondition(OrderConditionEntity orderConditionEntity)
        {
            // Replaces the shared static list; Download later hands whatever ends up here to the
            // worker threads.
            _orderList = new List<Order>();
            System.Exception exception = null;
            DownloadMessage message = new DownloadMessage();
            message.IsOk = true;
            int count = 0;
            string type = null;
            // Any CreateOrUpdate value other than the Create name is treated as an update search.
            if (orderConditionEntity.CreateOrUpdate == DownloadTypeEnum.Create.ToString())
            {
                type = "Create";
            }
            else
            {
                type = "Update";
            }

            string nextToken = string.Empty;

            string t1 = orderConditionEntity.StartTime.ToString("yyyy-MM-dd HH:mm:ss");
            string t2 = orderConditionEntity.EndTime.ToString("yyyy-MM-dd HH:mm:ss");
            MarketplaceWebServiceOrders.Model.ListOrdersRequest listOrdersRequest = new MarketplaceWebServiceOrders.Model.ListOrdersRequest();

            try
            {
                // Create searches filter on CreatedAfter and update searches on LastUpdatedAfter,
                // both taken from StartTime.
                if (type == "Create")
                {
                    listOrdersRequest.CreatedAfter = orderConditionEntity.StartTime;
                }
                else
                {
                    listOrdersRequest.LastUpdatedAfter = orderConditionEntity.StartTime;
                }

                List<string> lists = new List<string>();

                if (!string.IsNullOrEmpty(orderConditionEntity.State))
                {
                    // State holds ';'-separated names, and each maps through GetStatuEnum to one
                    // or two API statuses; unknown names add nothing. Overlapping names can add
                    // the same status twice, e.g. "unshipped;partiallyshipped".
                    string[] states = orderConditionEntity.State.Split(';');
                    for (int i = 0; i < states.Length; i++)
                    {
                        IList<string> result = GetStatuEnum(states[i].ToString());

                        if (result.Count > 0)
                        {
                            foreach (string item in result)
                            {
                                lists.Add(item);
                            }
                        }
                    }
                    // When State is empty, the request's OrderStatus is left unassigned.
                    listOrdersRequest.OrderStatus = lists;
                }



                ListOrdersResult listOrdersResult = null;
                // Errors come back through the out exception rather than being thrown; a thrown
                // error is caught below and also yields a total of zero.
                listOrdersResult = Renrafen.ToolBox.Tool.ToolServer.Amazon.Order.GetListOrders(listOrdersRequest, orderConditionEntity.ShopId, out exception);

                if (exception == null)
                {
                    IList<Order> orderList = listOrdersResult.Orders;
                    count = orderList.Count;
                    string nextTokenExited = string.Empty;
                    for (int i = 0; i < orderList.Count; i++)
                    {
                        //写入第一次集合
                        _orderList.Add(orderList[i]);
                    }
                    // Remaining pages are fetched recursively, and each page appends to _orderList
                    // and adds to count.
                    if (listOrdersResult.IsSetNextToken() && !string.IsNullOrEmpty(listOrdersResult.NextToken))
                    {
                        GetNextOrderListCount(listOrdersResult.NextToken, orderConditionEntity.ShopId, ref count);
                    }

                    message.TotalResults = count;
                }
                else
                {
                    // A failed list call gives a total of zero but leaves IsOk true.
                    message.TotalResults = 0;
                }
            }
            catch
            {
                message.TotalResults = 0;
            }

            return message;
        }

        /// <summary>
        /// 获取订单集合
        /// </summary>
        /// <param name="nextToken"></param>
        /// <param name="shopId"></param>
        /// <param name="count"></param>
        public void GetNextOrderListCount(string nextToken, int shopId, ref int count)
        {
            // Fetches one page per call and recurses on its NextToken, so the recursion depth
            // equals the number of extra pages. Orders are appended and counted only when no
            // exception was reported. A page with an exception but a non-null result still has its
            // token followed.
            System.Exception exception = null;
            string nextTokenExited = string.Empty;
            ListOrdersByNextTokenRequest request = new ListOrdersByNextTokenRequest();
            request.NextToken = nextToken;
            ListOrdersByNextTokenResult result = null;
            result = Renrafen.ToolBox.Tool.ToolServer.Amazon.Order.GetListOrdersByNextToken(request, shopId, out exception);
            if (exception == null && result != null)
            {
                for (int i = 0; i < result.Orders.Count; i++)
                {
                    _orderList.Add(result.Orders[i]);
                }
                count = count + result.Orders.Count;
            }
            if (result != null)
            {
                if (result.IsSetNextToken())
                {
                    nextTokenExited = result.NextToken;
                }
                if (!string.IsNullOrEmpty(nextTokenExited))
                {
                    GetNextOrderListCount(nextTokenExited, shopId, ref count);
                }
            }
        }

        #region 根据code保存订单detail信息

        /// <summary>
        /// 根据code保存订单detail信息
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        private DownloadMessage SaveOrderDetailByCode(OrderConditionEntity orderConditionEntity)
        {
            // Downloads each code in turn on the calling thread. TotalResults is the number that
            // succeeded, not the number requested; e.g. codes "A;B;C" with B failing give
            // TotalResults 2 and a saved failure string "B;".
            DownloadMessage message = new DownloadMessage();
            string failCode = string.Empty;
            int count = 0;
            int failedCount = 0;
            if (!string.IsNullOrEmpty(orderConditionEntity.OrderCodes))
            {
                try
                {
                    string substring = orderConditionEntity.OrderCodes.Trim(';');
                    if (substring.IndexOf(";") >= 0)
                    {
                        string[] codes = substring.Split(';');
                        for (int i = 0; i < codes.Length; i++)
                        {
                            // Line breaks are stripped from each code, so codes pasted one per
                            // line around the separators still resolve.
                            bool result = SaveOrderDetailByCode(codes[i].Replace("\r\n", ""), orderConditionEntity.ShopId);
                            if (result)
                            {
                                count++;
                            }
                            else
                            {
                                failedCount++;
                                failCode = failCode + codes[i].Replace("\r\n", "") + ";";
                            }
                            // Progress reports the position in the list and the running success
                            // count.
                            FireProgressChanged(i + 1, count, "已下载" + (i + 1) + "个订单");
                        }
                        message.TotalResults = count;
                    }
                    else
                    {
                        // With no ';' left after trimming, the untrimmed OrderCodes value is sent
                        // as the single code.
                        bool result = SaveOrderDetailByCode(orderConditionEntity.OrderCodes, orderConditionEntity.ShopId);
                        if (result)
                        {
                            message.TotalResults = 1;
                        }
                        else
                        {
                            message.TotalResults = 0;
                            failCode = orderConditionEntity.OrderCodes;
                        }
                        FireProgressChanged(1, Convert.ToInt32(message.TotalResults), "已下载1个订单");
                    }
                    message.IsOk = true;

                }
                catch (System.Exception ex)
                {
                    message.IsOk = false;
                    message.ErrorMessage = ex.Message;
                    Log.WriteLog(ex.Message);
                }
                // Runs after the try/catch, so the failure list is written even when an exception
                // stopped the loop, replacing whatever an earlier run stored.
                ToolServer.ConfigData.SetUserConfig("AppConfig", "AmazonFailCode", "AmazonCode", failCode);

            }
            return message;
        }

        /// <summary>
        /// 根据code保存订单detail信息
        /// </summary>
        /// <param name="code"></param>
        /// <param name="shopId"></param>
        private bool SaveOrderDetailByCode(string code, int shopId)
        {
            // Fetches the order by its id, then its items through DownLoadProductItem. Returns
            // true only if the order was found, no exception was reported and every item save
            // succeeded.
            bool isOk = false;
            Exception exception = null;
            System.Collections.Generic.List<Order> orderList1;
            MarketplaceWebServiceOrders.Model.GetOrderResult orderResult = null;
            MarketplaceWebServiceOrders.Model.GetOrderRequest request = new MarketplaceWebServiceOrders.Model.GetOrderRequest();
            List<string> list = new List<string>();
            list.Add(code);
            // GetOrder takes a list of ids; a one-element list keeps success and failure per code.
            request.AmazonOrderId = list;
            orderResult = Renrafen.ToolBox.Tool.ToolServer.Amazon.Order.GetOrder(request, shopId, out exception);
            if (orderResult.Orders.Count > 0 && exception == null)
            {
                orderList1 = orderResult.Orders;
                isOk = true;
                foreach (Order order in orderList1)
                {
                    if (!DownLoadProductItem(order, code, shopId))
                    {
                        isOk = false;
                    }
                }
            }
            else
            {
                isOk = false;
            }
            return isOk;
        }

        #endregion

        /// <summary>
        /// 停止获取订单操作
        /// </summary>
        public void Stop()
        {
            // Keys are copied first because each finishing worker removes itself from the static
            // dictionary, and enumerating the copy avoids walking a collection that is being
            // changed.
            List<int> Keys = new List<int>(_threadLsit.Keys);
            for (int i = 0; i < Keys.Count; i++)
            {
                if (_threadLsit[Keys[i]] != null)
                {
                    if (_threadLsit[Keys[i]].IsAlive)
                    {
                        // Thread.Abort raises ThreadAbortException in the worker; its finally
                        // block still removes the thread and sets its event, so Download's wait
                        // can return.
                        _threadLsit[Keys[i]].Abort();
                    }
                }
            }
        }

        /// <summary>
        /// Fetches the line items for one order and saves the order with them through the DAO.
        /// After the first page is saved, a NextToken leads to one further page, and the order is
        /// saved again with those items; a token on that further page is not followed. Returns true
        /// once the first page is saved, even if the further page reports an exception. A reported
        /// or thrown error on the first page returns false, and thrown errors are logged.
        /// </summary>
        private bool DownLoadProductItem(Order order, string code, int shopId)
        {
            try
            {
                IList<OrderItem> orderItemList = null;

                Exception exception = null;
                MarketplaceWebServiceOrders.Model.ListOrderItemsResult orderItemResult = null;
                MarketplaceWebServiceOrders.Model.ListOrderItemsRequest request2 = new MarketplaceWebServiceOrders.Model.ListOrderItemsRequest();
                // The item request is keyed by the code argument, which callers pass as the
                // order's AmazonOrderId or as the searched code.
                request2.AmazonOrderId = code;
                orderItemResult = Renrafen.ToolBox.Tool.ToolServer.Amazon.Order.GetOrderItemsResult(request2, shopId, out exception);
                if (exception == null)
                {
                    orderItemList = orderItemResult.OrderItems;

                    // Each page's items are saved together with the same order object, so an order
                    // with two item pages produces two SaveOrderDetail calls.
                    _downloadOfAmazonOrderDetailDao.SaveOrderDetail(order, shopId, orderItemList);

                    string nextTokenExited = string.Empty;
                    if (orderItemResult.IsSetNextToken() && !string.IsNullOrEmpty(orderItemResult.NextToken))
                    {
                        nextTokenExited = orderItemResult.NextToken;
                        ListOrderItemsByNextTokenRequest requeste = new ListOrderItemsByNextTokenRequest();
                        requeste.NextToken = nextTokenExited;
                        ListOrderItemsByNextTokenResult orderItemResults = null;
                        orderItemResults = Renrafen.ToolBox.Tool.ToolServer.Amazon.Order.GetListOrderItemsByNextToken(requeste, shopId, out exception);
                        if (exception == null)
                        {
                            orderItemList = orderItemResults.OrderItems;

                            _downloadOfAmazonOrderDetailDao.SaveOrderDetail(order, shopId, orderItemList);
                        }
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("保存失败:" + ex.Message);
                return false;
            }
        }

        #region 根据条件保存订单detail信息

        /// <summary>
        /// 根据条件保存订单detail信息
        /// </summary>
        /// <param name="conditionEntity"></param>
        private DownloadMessage SaveOrderDetailByCondition(OrderConditionEntity conditionEntity)
        {
            // Queues work rather than saving: StartThread returns once the threads are started, so
            // TotalResults is the queued count while the saving continues in the background.
            DownloadMessage message = new DownloadMessage();
            try
            {
                StartThread(_orderList);
                message.TotalResults = _orderList.Count;
                message.IsOk = true;
            }
            catch (System.Exception ex)
            {
                message.IsOk = false;
                message.ErrorMessage = ex.Message;
                message.TotalResults = 0;

                Log.WriteLog(ex.Message);
            }

            return message;
        }

        #endregion

        #region 订单集合

        /// <summary>
        /// 获取订单集合
        /// </summary>
        /// <param name="nextToken"></param>
        /// <param name="shopId"></param>
        /// <param name="count"></param>
        public void GetNextOrderList(string nextToken, int shopId, ref int count)
        {
            // Works like GetNextOrderListCount, but downloads each order's items on the calling
            // thread instead of collecting the orders. count rises for every order whether or not
            // its save succeeded, and because it is incremented before progress is reported, the
            // figure is i + 1 + count; e.g. entering with count 10, the first order of a page
            // reports 12.
            System.Exception exception = null;
            string nextTokenExited = string.Empty;
            ListOrdersByNextTokenRequest request = new ListOrdersByNextTokenRequest();
            request.NextToken = nextToken;
            ListOrdersByNextTokenResult result = null;
            result = Renrafen.ToolBox.Tool.ToolServer.Amazon.Order.GetListOrdersByNextToken(request, shopId, out exception);
            if (exception == null && result != null)
            {
                for (int i = 0; i < result.Orders.Count; i++)
                {
                    DownLoadProductItem(result.Orders[i], result.Orders[i].AmazonOrderId, shopId);
                    count = count + 1;
                    FireProgressChanged(i + 1 + count, count, "已下载" + (i + 1 + count) + "个订单");
                }
            }
            if (result != null)
            {
                if (result.IsSetNextToken())
                {
                    nextTokenExited = result.NextToken;
                }
                if (!string.IsNullOrEmpty(nextTokenExited))
                {
                    GetNextOrderList(nextTokenExited, shopId, ref count);
                }
            }
        }

        #endregion

        /// <summary>
        /// 开启线程
        /// </summary>
        /// <param name="orderList"></param>
        private void StartThread(List<Order> orderList)
        {
            // Deals orders round-robin by index modulo 5; e.g. 12 orders give lists of 3, 3, 2, 2
            // and 2. Each non-empty list gets its own background thread, so at most five run per
            // Download.
            List<Order> orderList1 = new List<Order>();
            List<Order> orderList2 = new List<Order>();
            List<Order> orderList3 = new List<Order>();
            List<Order> orderList4 = new List<Order>();
            List<Order> orderList5 = new List<Order>();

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

            if (orderList1.Count > 0)
            {
                // The thread receives a one-entry dictionary pairing its ManualResetEvent with its
                // orders; the event is added to _waits before the thread starts, so Download's
                // wait covers it.
                Dictionary<EventWaitHandle, List<Order>> dic = new Dictionary<EventWaitHandle, List<Order>>();
                ManualResetEvent manualEvent = new ManualResetEvent(false);
                _waits.Add(manualEvent);
                Thread thread = new Thread(SaveOrder);
                // Background threads do not keep the process alive if the application exits
                // mid-download.
                thread.IsBackground = true;
                dic.Add(manualEvent, orderList1);
                thread.Start(dic);
                // Registered by ManagedThreadId so Stop can find and abort the thread; the same
                // registration follows each of the five lists.
                if (!_threadLsit.ContainsKey(thread.ManagedThreadId))
                {
                    _threadLsit.Add(thread.ManagedThreadId, thread);
                }
            }
            if (orderList2.Count > 0)
            {
                Dictionary<EventWaitHandle, List<Order>> dic = new Dictionary<EventWaitHandle, List<Order>>();
                ManualResetEvent manualEvent = new ManualResetEvent(false);
                _waits.Add(manualEvent);
                Thread thread = new Thread(SaveOrder);
                thread.IsBackground = true;
                dic.Add(manualEvent, orderList2);
                thread.Start(dic);
                if (!_threadLsit.ContainsKey(thread.ManagedThreadId))
                {
                    _threadLsit.Add(thread.ManagedThreadId, thread);
                }
            }
            if (orderList3.Count > 0)
            {
                Dictionary<EventWaitHandle, List<Order>> dic = new Dictionary<EventWaitHandle, List<Order>>();
                ManualResetEvent manualEvent = new ManualResetEvent(false);
                _waits.Add(manualEvent);
                Thread thread = new Thread(SaveOrder);
                thread.IsBackground = true;
                dic.Add(manualEvent, orderList3);
                thread.Start(dic);
                if (!_threadLsit.ContainsKey(thread.ManagedThreadId))
                {
                    _threadLsit.Add(thread.ManagedThreadId, thread);
                }
            }
            if (orderList4.Count > 0)
            {
                Dictionary<EventWaitHandle, List<Order>> dic = new Dictionary<EventWaitHandle, List<Order>>();
                ManualResetEvent manualEvent = new ManualResetEvent(false);
                _waits.Add(manualEvent);
                Thread thread = new Thread(SaveOrder);
                thread.IsBackground = true;
                dic.Add(manualEvent, orderList4);
                thread.Start(dic);
                if (!_threadLsit.ContainsKey(thread.ManagedThreadId))
                {
                    _threadLsit.Add(thread.ManagedThreadId, thread);
                }
            }
            if (orderList5.Count > 0)
            {
                Dictionary<EventWaitHandle, List<Order>> dic = new Dictionary<EventWaitHandle, List<Order>>();
                ManualResetEvent manualEvent = new ManualResetEvent(false);
                _waits.Add(manualEvent);
                Thread thread = new Thread(SaveOrder);
                thread.IsBackground = true;
                dic.Add(manualEvent, orderList5);
                thread.Start(dic);
                if (!_threadLsit.ContainsKey(thread.ManagedThreadId))
                {
                    _threadLsit.Add(thread.ManagedThreadId, thread);
                }
            }
        }

        /// <summary>
        /// 保存订单信息
        /// </summary>
        /// <param name="orderList"></param>
        private void SaveOrder(object orderList)
        {
            // Declared outside the loop so the catch can log the order that was being processed.
            string orderCode = "";

            // The argument is the one-entry dictionary built by StartThread.
            Dictionary<EventWaitHandle, List<Order>> _lists = orderList as Dictionary<EventWaitHandle, List<Order>>;
            foreach (KeyValuePair<EventWaitHandle, List<Order>> item in _lists)
            {
                // The try wraps the whole loop, so an exception ends this thread's list: later
                // orders in it are neither downloaded nor counted.
                try
                {
                    List<Order> orderLists = item.Value;
                    for (int i = 0; i < orderLists.Count; i++)
                    {
                        orderCode = orderLists[i].AmazonOrderId;
                        bool isOk = DownLoadProductItem(orderLists[i], orderLists[i].AmazonOrderId, _shopId);
                        // Counters and the failure string are shared by up to five threads, so
                        // they change under _objectLock; ProgressChanged handlers therefore run on
                        // this worker thread while the lock is held.
                        lock (_objectLock)
                        {
                            _currCount++;
                            if (!isOk)
                            {
                                Log.WriteLog("下载失败的订单编号为：" + orderLists[i].AmazonOrderId);
                                _failCount++;
                                _failCode = _failCode + orderLists[i].AmazonOrderId.Replace("\r\n", "") + ";";
                            }
                            // Progress reports the processed count and the successes so far; e.g.
                            // 7 processed with 2 failures reports (7, 5).
                            FireProgressChanged(_currCount, _currCount - _failCount, "已下载" + _currCount + "个订单");
                        }


                        // Checked outside the lock; the worker that makes _currCount reach
                        // _totalCount raises DownloadEnded, unless Download or another worker
                        // already set _FirstIn.
                        if ((_currCount >= _totalCount) && _requestFinish && _FirstIn == false)
                        {
                            _FirstIn = true;

                            if (_message.IsOk)
                            {
                                FireDownloadEnded(DataConvert.ToInt(_message.TotalResults) - _failCount, _failCount);
                                try
                                {
                                    ToolServer.ConfigData.SetUserConfig("AppConfig", "AmazonFailCode", "AmazonCode", _failCode);
                                }
                                catch (Exception ex)
                                {

                                    Log.WriteLog(ex.Message);
                                }

                            }
                            else
                            {
                                FireDownloadEnded(0, 0);
                            }
                          
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    Log.WriteLog("订单保存失败:" + ex.Message + "订单号：" + orderCode);
                }
                finally
                {
                    // Drops the thread from the registry and signals the event Download waits on
                    // before the thread is ended.
                    _threadLsit.Remove(Thread.CurrentThread.ManagedThreadId);
                    item.Key.Set();
                    // Thread.Abort on the current thread raises ThreadAbortException, which ends
                    // the worker here.
                    Thread.CurrentThread.Abort();
                }
             
            }

        }

        /// <summary>
        /// 修改状态格式
        /// </summary>
        /// <param name="OrderState"></param>
        /// <returns></returns>
        private IList<string> GetStatuEnum(string OrderState)
        {
            // Maps a user-facing state name, case-insensitively, to the order status strings sent
            // in the list request. Unshipped and partiallyshipped both expand to Unshipped plus
            // PartiallyShipped, shipped also includes InvoiceUnconfirmed, and an unknown name
            // returns an empty list.
            IList<string> list = new List<string>();
            switch (OrderState.ToLower())
            {
                case "pending":
                    list.Add("Pending");
                    break;
                case "unshipped":
                    list.Add("Unshipped");
                    list.Add("PartiallyShipped");
                    break;
                case "partiallyshipped":
                    list.Add("Unshipped");
                    list.Add("PartiallyShipped");
                    break;
                case "shipped":
                    list.Add("Shipped");
                    list.Add("InvoiceUnconfirmed");
                    break;
                case "canceled":
                    list.Add("Canceled");
                    break;
                case "unfulfillable":
                    list.Add("Unfulfillable");
                    break;
                case "invoiceunconfirmed":
                    list.Add("InvoiceUnconfirmed");
                    break;
            }

            return list;
        }

        #region 下载明细进度变化到EXE

        /// <summary>
        /// 下载明细进度变化
        /// </summary>
        public event DownloadDetailProgressChanged ProgressChanged;

        /// <summary>
        /// Called on the calling thread for code searches and on worker threads for time-window
        /// searches, so handlers run on whichever of those threads raised the progress.
        /// </summary>
        private void FireProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(downloadedCount, sucCount, downloadProgressInfo);
            }
        }

        /// <summary>
        /// 下载明细状态变化
        /// </summary>
        public event DownloadOrderEnded DownloadEnded;

        /// <summary>
        /// Failed runs report (0, 0). For code searches successCount is the success total and
        /// failCount is zero even when codes failed.
        /// </summary>
        private void FireDownloadEnded(int successCount, int failCount)
        {
            if (DownloadEnded != null)
            {
                DownloadEnded(successCount, failCount);
            }
        }
        #endregion

    }
}
