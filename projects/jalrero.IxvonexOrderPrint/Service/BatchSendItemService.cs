/*
 * Ships batches of orders on background threads and reports progress and a final result list
 * through two events, and also ships single scanned orders and looks up orders by waybill number.
 * SendItem resets the run counters and starts Send on a background thread. Send deals the orders
 * round-robin into up to five lists, starts one worker running StartSend per non-empty list, and
 * waits on one ManualResetEvent per worker. Each worker calls IxvonexApiService.DealItem per
 * order, saves successful orders with state 2, and updates the shared counters and result list
 * under a static lock. Progress and finished events go through ToolServer.InvokeLabel, and the
 * finished event fires once per run.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using jalrero.IxvonexOrderPrint.Common;
using jalrero.IxvonexOrderPrint.DbEntity;
using DalreTro.Response;
using Newtonsoft.Json;
using jalrero.IxvonexOrderPrint.IDao;
using jalrero.IxvonexOrderPrint.IService;
using System.Threading;
using System.Drawing;
using Renrafen.ToolBox.Tool;
using System.Windows.Forms;

namespace jalrero.IxvonexOrderPrint.Service
{
    public class BatchSendItemService : IBatchSendItemService, IServiceBase
    {
        /// <summary>
        /// The lock is static, so it is shared by every instance of this service, not only by the
        /// worker threads of one run. It guards the counters, listSendState, the shop cache and the
        /// once-only finished flag.
        /// </summary>
        private static readonly object _lockobj = new object();
        
        /// <summary>
        /// Number of orders handled so far, counting successes, failures and null entries alike.
        /// Remaining work is _totalCount minus this value.
        /// </summary>
        private int _curIndex = 0;
        /// <summary>
        /// Workers check this before each non-null order; Stop clears it so the workers leave their
        /// loops early.
        /// </summary>
        private bool _inExc = false;
        private int _totalCount = 0;
        private int _successCount = 0;
        private int _failCount = 0;
        private List<EventWaitHandle> _waits = null;
        /// <summary>
        /// Set under _lockobj by RaiseFinishedOnce, so that only one of the two finish paths (all
        /// waits done, or progress reaching the total) raises SendItemFinished.
        /// </summary>
        private bool _finishedRaised = false;

        /// <summary>
        /// Shop cache keyed by shop id. ScanCodeSendItem adds entries under the lock; StartSend
        /// only reads it and falls back to ToolServer.ShopData on a miss.
        /// </summary>
        Dictionary<int, Sys_shop> dicIdAndShop = new Dictionary<int, Sys_shop>();
        Dictionary<int, Image> dicSysIdAndImageUrl = new Dictionary<int, Image>();//系统Id和图片
        /// <summary>
        /// Replaced with a new list at the start of each run, so a list already passed to
        /// SendItemFinished is not changed by later runs.
        /// </summary>
        List<SendItemStateEntity> listSendState = new List<SendItemStateEntity>();

        private IBatchSendItemDao _dao;
        private IBatchEditPrintInfoDao _editPrintInfoDao;
        /// <summary>
        /// The order list service is kept only to build a new IxvonexApiService for each order that
        /// is shipped.
        /// </summary>
        public BatchSendItemService(IBatchSendItemDao dao, IBatchEditPrintInfoDao editPrintInfoDao, IOrderListService orderListService)
        {
            this._dao = dao;
            _editPrintInfoDao = editPrintInfoDao;
            _orderListService = orderListService;
        }

        IOrderListService _orderListService;

        public IList<Bill_order> GetNeedSendItemOrderList(IList<int> listOrderId)
        {
            // A null or empty id list gives null, not an empty list, so callers must check for
            // null.
            if (listOrderId == null || listOrderId.Count == 0) return null;
            return _dao.GetBillOrder(listOrderId);
        }

        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            _dao.UpdateBillOrder(billOrders);
        }

        /// <summary>
        /// Returns at once; the work continues on a background thread. The counters are reset
        /// before the thread starts, so the first progress event always counts against the new
        /// total.
        /// </summary>
        public void SendItem(IList<Bill_order> listOrder)
        {
            _totalCount = 0;
            _successCount = 0;
            _curIndex = 0;
            _failCount = 0;
            listSendState = new List<SendItemStateEntity>();
            _totalCount = listOrder.Count;
            _finishedRaised = false;
            // Set to true before the thread starts, so an earlier Stop does not cancel the new
            // run.
            _inExc = true;
            Thread t = new Thread(Send);
            t.IsBackground = true;
            t.Start(listOrder);
        }

        /// <summary>
        /// These delegates exist only to pass the private handlers to Invoke when the call has to
        /// cross to the UI thread.
        /// </summary>
        delegate void SendItemProgressChangedDel();
        delegate void SendItemFinishedDel(List<SendItemStateEntity> listSendState);

        public event SendItemProgressChanged SendItemProgressChanged;
        public event SendItemFinished SendItemFinished;

        /// <summary>
        /// Runs on the thread started by SendItem and blocks until every worker has signalled its
        /// wait handle. Any exception here is only logged.
        /// </summary>
        private void Send(object billOrder)
        {
            try
            {
                _waits = new List<EventWaitHandle>();
                IList<Bill_order> listOrder = billOrder as IList<Bill_order>;
                IList<Bill_order> iList1 = new List<Bill_order>();
                IList<Bill_order> iList2 = new List<Bill_order>();
                IList<Bill_order> iList3 = new List<Bill_order>();
                IList<Bill_order> iList4 = new List<Bill_order>();
                IList<Bill_order> iList5 = new List<Bill_order>();
                // Order i goes to list i % 5. With 7 orders, list 1 gets indexes 0 and 5, list 2
                // gets 1 and 6, and lists 3 to 5 get 2, 3 and 4, so at most five workers run at
                // once.
                for (int i = 0; i < listOrder.Count; i++)
                {
                    if (i % 5 == 0)
                    {
                        iList1.Add(listOrder[i]);
                    }
                    else if (i % 5 == 1)
                    {
                        iList2.Add(listOrder[i]);
                    }
                    else if (i % 5 == 2)
                    {
                        iList3.Add(listOrder[i]);
                    }
                    else if (i % 5 == 3)
                    {
                        iList4.Add(listOrder[i]);
                    }
                    else
                    {
                        iList5.Add(listOrder[i]);
                    }
                }
                // Each worker receives a one-entry dictionary that pairs its order list with the
                // event it must set when done. Only non-empty lists get a thread and an event, so
                // _waits holds between zero and five handles.
                if (iList1.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Bill_order>> dictionary = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                    ManualResetEvent manualReset1 = new ManualResetEvent(false);
                    _waits.Add(manualReset1);
                    dictionary.Add(manualReset1, iList1);
                    Thread t1 = new Thread(StartSend);
                    t1.IsBackground = true;
                    t1.Start(dictionary);
                }

                if (iList2.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Bill_order>> dictionary = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                    ManualResetEvent manualReset1 = new ManualResetEvent(false);
                    _waits.Add(manualReset1);
                    dictionary.Add(manualReset1, iList2);
                    Thread t1 = new Thread(StartSend);
                    t1.IsBackground = true;
                    t1.Start(dictionary);
                }
                if (iList3.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Bill_order>> dictionary = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                    ManualResetEvent manualReset1 = new ManualResetEvent(false);
                    _waits.Add(manualReset1);
                    dictionary.Add(manualReset1, iList3);
                    Thread t1 = new Thread(StartSend);
                    t1.IsBackground = true;
                    t1.Start(dictionary);
                }
                if (iList4.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Bill_order>> dictionary = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                    ManualResetEvent manualReset1 = new ManualResetEvent(false);
                    _waits.Add(manualReset1);
                    dictionary.Add(manualReset1, iList4);
                    Thread t1 = new Thread(StartSend);
                    t1.IsBackground = true;
                    t1.Start(dictionary);
                }
                if (iList5.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Bill_order>> dictionary = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                    ManualResetEvent manualReset1 = new ManualResetEvent(false);
                    _waits.Add(manualReset1);
                    dictionary.Add(manualReset1, iList5);
                    Thread t1 = new Thread(StartSend);
                    t1.IsBackground = true;
                    t1.Start(dictionary);
                }
                // With no orders, no worker starts and nothing here raises the finished event.
                // Otherwise the finished event fires after all workers are done, even if Stop
                // ended them early, and carries whatever results were collected.
                if (_waits.Count > 0)
                {
                    WaitAllThreadListClose(_waits);
                    RaiseFinishedOnce();
                }
            }
            catch (Exception ex)
            {

                Renrafen.CommonUtil.Log.WriteLog(ex.Message);
            }
        }

        /// <summary>
        /// The check and the set of the flag happen inside the lock, but the event is raised
        /// outside it. This avoids holding the static lock while the UI thread runs the handler.
        /// </summary>
        private void RaiseFinishedOnce()
        {
            lock (_lockobj)
            {
                if (_finishedRaised) return;
                _finishedRaised = true;
            }
            FireUpdateFinishedSafe(listSendState);
        }

        /// <summary>
        /// Worker body. It handles its orders one at a time and sets the wait handle from the
        /// dictionary key at the end, including when the loop ends through Stop.
        /// </summary>
        private void StartSend(object billOrders)
        {
            foreach ( var item in  billOrders as Dictionary<EventWaitHandle, IList<Bill_order>>) {
                IList<Bill_order> listOrder = item.Value;
                Sys_shop shop = null;
                SendItemStateEntity itemState = null;
                foreach (Bill_order order in listOrder)
                {
                    // A null entry counts as a failure and moves the index forward, but it adds no
                    // result entry and fires no progress event.
                    if (order == null)
                    {
                        lock (_lockobj)
                        {
                            _failCount++;
                            _curIndex++;
                            continue;
                        }
                    }

                    // The break only leaves the order loop, so the wait handle below is still set
                    // and Send is not left waiting.
                    if (!_inExc) break;

                    itemState = new SendItemStateEntity();
                    itemState.orderId = order.Id;
                    itemState.Success = true;

                    // The cache is read without the lock, and shops fetched here are not added to
                    // it, so a cache miss costs one ShopData lookup per order.
                    if (dicIdAndShop.ContainsKey(order.Shopid))
                    {
                        shop = dicIdAndShop[order.Shopid];
                    }
                    else
                    {
                        shop = ToolServer.ShopData.GetShopById(order.Shopid);
                    }

                    if (shop == null)
                    {
                        Renrafen.CommonUtil.Log.WriteLog("获取用户失败(shopId=" + order.Shopid.ToString() + ")");
                        lock (_lockobj)
                        {
                            _failCount++;
                            _curIndex++;
                            itemState.Success = false;
                            itemState.Errors = "获取网店数据失败";
                            listSendState.Add(itemState);
                        }
                        FireProgressChangedSafe();
                        continue;
                    }

                    string errs = string.Empty;

                    // DealItem runs outside the lock, so up to five API calls can run in parallel.
                    // An empty string means success; any other text or an exception is recorded as
                    // this order's error.
                    try
                    {
                        IxvonexApiService api = new IxvonexApiService(_orderListService);

                        errs = api.DealItem(shop,order);
                    }
                    catch (Exception ex)
                    {
                        Renrafen.CommonUtil.Log.WriteLog("发货异常(orderId=" + order.Id + ")：" + ex.Message);
                        errs = ex.Message;
                    }


                    // Counters, the database update and the result list are all changed under the
                    // static lock, so database writes from the workers happen one at a time and
                    // the counts always add up to _curIndex.
                    lock (_lockobj)
                    {
                        if (errs.Length > 0)
                        {
                            itemState.Success = false;

                        }
                        else
                        {
                            // State 2 is the value that GetOrderState maps to waiting for the
                            // buyer to receive. The order is changed in memory before saving, so
                            // if UpdateOrder throws the object keeps state 2 but its result is
                            // marked failed.
                            order.State = 2;
                            order.Modifytime = System.DateTime.Now;
                            order.Deliverytime = DateTime.Now;
                            try
                            {
                                _dao.UpdateOrder(order);
                            }
                            catch (Exception ex)
                            {
                                Renrafen.CommonUtil.Log.WriteLog("发货异常(orderId=" + order.Id + ")：" + ex.Message);
                                itemState.Success = false;
                                errs = ex.Message;
                            }
                        }
                        itemState.Errors = errs;
                        if (itemState.Success)
                        {
                            _successCount++;
                        }
                        else
                        {
                            _failCount++;
                        }
                        _curIndex++;
                        listSendState.Add(itemState);
                    }
                    // The progress event is raised outside the lock. Invoke blocks this worker
                    // until the UI handler returns.
                    FireProgressChangedSafe();
                }

                var wait = item.Key;
                wait.Set();
            }
          
        }


        /// <summary>
        /// WaitHandle.WaitAll takes at most 64 handles, so larger lists are waited on in groups of
        /// 64. For 130 handles, num is 2, groups 0 and 1 hold handles 0 to 63 and 64 to 127, and
        /// the remaining 2 handles go under key 3. Send never passes more than five handles, so
        /// only the else branch runs from there.
        /// </summary>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            Dictionary<int, List<EventWaitHandle>> dicList = new Dictionary<int, List<EventWaitHandle>>();
            if (waits.Count / 64 > 0)
            {
                int num = waits.Count / 64;
                int aa = 0;
                for (int i = 0; i < num; i++)
                {
                    List<EventWaitHandle> list = new List<EventWaitHandle>();
                    int cc = 0;
                    for (int j = i * 64; j < (i + 1) * 64; j++)
                    {
                        list.Add(waits[j]);
                        cc++;
                    }
                    dicList.Add(i, list);
                }
                if (waits.Count % 64 > 0)
                {
                    aa = waits.Count - num * 64;
                }
                if (aa > 0)
                {
                    List<EventWaitHandle> list = new List<EventWaitHandle>();
                    int cc = 0;
                    for (int j = 0; j < aa; j++)
                    {
                        list.Add(waits[num * 64 + j]);
                        cc++;
                    }
                    dicList.Add(num + 1, list);
                }
                foreach (var item in dicList)
                {
                    if (item.Value.Count > 0)
                    {
                        WaitHandle[] isGetTokenSucc = item.Value.ToArray();
                        WaitHandle.WaitAll(isGetTokenSucc);
                    }
                }
            }
            else
            {
                WaitHandle[] isGetTokenSucc = waits.ToArray();
                WaitHandle.WaitAll(isGetTokenSucc);
            }
        }



        /// <summary>
        /// Only asks the workers to stop; an order already inside DealItem still finishes and is
        /// counted.
        /// </summary>
        public void Stop()
        {
            _inExc = false;
        }

        /// <summary>
        /// Builds the progress text from the counters. With a total of 10, a current index of 4, 3
        /// successes and 1 failure, it reports 6 remaining. Reaching the total also raises the
        /// finished event, which can happen before Send's wait returns; the once-only flag keeps
        /// the second call from firing again.
        /// </summary>
        private void SendProgressChanged()
        {
            if (this.SendItemProgressChanged != null)
                this.SendItemProgressChanged(_curIndex, "共 " + _totalCount.ToString() + " 条订单待发货,成功发货" + _successCount.ToString() + "条,失败" + _failCount.ToString() + "条，剩余 " + (_totalCount - _curIndex).ToString() + "条!");
            if (_curIndex >= _totalCount)
            {
                RaiseFinishedOnce();
            }
        }
        /// <summary>
        /// When called from a worker thread, the handler is run on the thread that owns
        /// InvokeLabel; otherwise it runs directly.
        /// </summary>
        private void FireProgressChangedSafe()
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                SendItemProgressChangedDel del = new SendItemProgressChangedDel(SendProgressChanged);
                ToolServer.InvokeLabel.Invoke(del);
            }
            else
            {
                SendProgressChanged();
            }
        }

        /// <summary>
        /// Same marshalling as the progress event, passing the result list as the single argument
        /// of the delegate.
        /// </summary>
        private void FireUpdateFinishedSafe(List<SendItemStateEntity> listSendState)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                SendItemFinishedDel del = new SendItemFinishedDel(SendFinished);
                ToolServer.InvokeLabel.Invoke(del, listSendState);
            }
            else
            {
                SendFinished(listSendState);
            }
        }

        private void SendFinished(List<SendItemStateEntity> listSendState)
        {
            if (this.SendItemFinished != null)
                this.SendItemFinished(listSendState);
        }


        //获取物流公司图片
        public Image GetSysImage(int sysId)
        {
            return Renrafen.ToolBox.Tool.ToolServer.GetSysImg(sysId);
        }

        //获取店铺
        public Sys_shop GetShopById(int shopId)
        {
            return Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(shopId);
        }

        //获取订单状态
        public string GetOrderState(int state)
        {
            if (state == 0)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.waitbuyerpay);
            }
            else if (state == 1)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.waitsellersend);
            }
            else if (state == 2)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.waitbuyerreceive);
            }
            else if (state == 3)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.success);
            }
            else if (state == 4)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.cancel1688);
            }
            else if (state == 5)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.cancelBuyerFree);
            }
            else
            {
                return "";
            }
        }

        //根据物流单号获取订单
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            // The states refreshed by GetOrderStatus are changed only on the returned objects;
            // nothing here saves them.
            IList<Bill_order> orderList = this._dao.GetOrderByLogisticNo(logisticNo);
            GetOrderStatus(orderList);
            return orderList;
        }

        /// <summary>
        /// Groups the orders by shop id, then asks the order API for each order's seller view,
        /// using the shop id as the second argument. Only orders with a non-empty order code are
        /// queried.
        /// </summary>
        private void GetOrderStatus(IList<Bill_order> orderList)
        {
            Dictionary<int, IList<Bill_order>> dicOrderList = new Dictionary<int, IList<Bill_order>>();
            if (orderList != null && orderList.Count > 0)
            {
                foreach (var item in orderList)
                {
                    if (dicOrderList.ContainsKey(item.Shopid))
                    {
                        dicOrderList[item.Shopid].Add(item);
                    }
                    else
                    {
                        dicOrderList.Add(item.Shopid, new List<Bill_order>() { item });
                    }
                }
            }
            if (dicOrderList != null && dicOrderList.Count > 0)
            {
                foreach (var itmeKey in dicOrderList.Keys)
                {
                    if (dicOrderList[itmeKey] != null && dicOrderList[itmeKey].Count > 0)
                    {
                        foreach (var itemBillOrder in dicOrderList[itmeKey])
                        {
					        try
					        {
                                if(!string.IsNullOrEmpty(itemBillOrder.Ordercode)){
                                    bool can_link = true;
									DalreTro.Request.ixvonexTradeEcGetOrderSellerViewRequest req = new DalreTro.Request.ixvonexTradeEcGetOrderSellerViewRequest();
									req.orderId = itemBillOrder.Ordercode;
                                    req.includeFields = "GuaranteesTerms,NativeLogistics,RateDetail,OrderInvoice,CanSendCheck";

                                    DalreTro.Response.ixvonexTradeEcGetOrderSellerViewResponse rsp = ToolServer.Ixvonex.Order.ixvonexTradeEcGetOrderSellerView(req, itmeKey);
									
									// Only a remote status of exactly "cancel" can change the
									// local state. An empty close reason gives state 5, and a
									// non-empty one gives state 4. Every status listed above
									// clears can_link, and none of them is "cancel".
									if(rsp != null && rsp.Responses != null){
										if(rsp.Responses[0].Result.detail.baseInfo.status == "waitsellersend")
										{
											can_link = false;
										}
										if(rsp.Responses[0].Result.detail.baseInfo.status == "waitbuyerreceive" ||
											rsp.Responses[0].Result.detail.baseInfo.status == "success" ||
											rsp.Responses[0].Result.detail.baseInfo.status == "confirm_goods_but_not_fund" ||
											rsp.Responses[0].Result.detail.baseInfo.status == "confirm_goods_and_has_subsidy" ||
											rsp.Responses[0].Result.detail.baseInfo.status == "send_goods_but_not_fund" ||
											rsp.Responses[0].Result.detail.baseInfo.status == "waitbuyersign" ||
											rsp.Responses[0].Result.detail.baseInfo.status == "signinsuccess" ||
											rsp.Responses[0].Result.detail.baseInfo.status == "confirm_goods")
										{
											can_link = false;
										}
                                        if (can_link && rsp.Responses[0].Result.detail.baseInfo.status == "cancel"){
                                            if (string.IsNullOrEmpty(rsp.Responses[0].Result.detail.baseInfo.closeReason))
                                            {
                                                itemBillOrder.State = 5;
                                            }
                                            else
                                            {
                                                itemBillOrder.State = 4;
                                            }
                                        }
									}
								}
							}
							catch (Exception ex)
							{
								// The exception is logged and the break leaves the loop for this
								// shop, so the remaining orders of the same shop keep their state
								// while other shops are still checked.
								Renrafen.CommonUtil.Log.WriteLog(ex);
								break;
							}
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a GET query from the current system id, the given order code and a password from
        /// GetResponse, and returns the raw response text of doGet.
        /// </summary>
        private string GetRespons(string ordercode)
        {

            string url = "https://refund-check.example/Handlers/RefundOrderCheck.ashx?sysId=" + SysHelper.CurrSysId.ToString() + "&tids=" + ordercode + "&&sszgpassword=" + GetResponse.GetSszgpassword() + "";
            return jalrero.IxvonexOrderPrint.Common.GetResponse.doGet(url);

        }

        /// <summary>
        /// Trims the input before matching, so " REFUND_SUCCESS " gives 4. Names that are not
        /// listed give -1.
        /// </summary>
        private int RefundStateConvert(string apiRefundState)
        {
            switch (apiRefundState.Trim())
            {
                case "WAIT_SELLER_AGREE": return 0;
                case "WAIT_BUYER_SEND": return 2;
                case "WAIT_SELLER_RECEIVE": return 3;
                case "REFUND_CLOSED": return 5;
                case "REFUND_SUCCESS": return 4;
                case "WAIT_BUYER_MODIFY": return 6;
            }
            return -1;
        }

        /// <summary>
        /// Ships a single order on the calling thread and returns the error text, which is empty on
        /// success. It does not touch the batch counters or events.
        /// </summary>
        public string ScanCodeSendItem(Bill_order order)
        {
            try
            {
                string errs = string.Empty;
                Sys_shop shop = null;

                if (dicIdAndShop.ContainsKey(order.Shopid))
                {
                    shop = dicIdAndShop[order.Shopid];
                }
                else
                {
                    shop = ToolServer.ShopData.GetShopById(order.Shopid);
                }

                if (shop == null)
                {
                    Renrafen.CommonUtil.Log.WriteLog("获取用户失败(shopId=" + order.Shopid.ToString() + ")");
                    errs = "获取网店数据失败";
                }
                else
                {
                    // Shops found through ShopData are cached here under the lock. The batch
                    // workers also read this cache.
                    lock (_lockobj)
                    {
                        if (!dicIdAndShop.ContainsKey(order.Shopid))
                        {
                            dicIdAndShop.Add(order.Shopid, shop);
                        }
                    }
                    try
                    {
                        IxvonexApiService api = new IxvonexApiService(_orderListService);

                        errs = api.DealItem(shop, order);

                    }
                    catch (Exception ex)
                    {
                        // The exception text is only logged; the caller gets a fixed message that
                        // includes the order code.
                        errs = "发货失败!订单编号:" + order.Ordercode;
                        Renrafen.CommonUtil.Log.WriteLog(ex.Message + "，" + errs);
                    }
                }
                // Success here also covers a null return from DealItem. An exception from
                // UpdateOrder is caught by the outer handler, so the caller gets that message
                // while the in-memory order already has state 2.
                if (string.IsNullOrEmpty(errs))
                {
                    order.State = 2;
                    order.Modifytime = System.DateTime.Now;
                    order.Deliverytime = DateTime.Now;
                    _dao.UpdateOrder(order);
                    Renrafen.CommonUtil.Log.WriteLog("订单编码:" + order.Ordercode + ",运单号:" + order.Logisticsno + "，发货成功。发货时间:" + DateTime.Now.ToString());
                }
                return errs;

            }
            catch (Exception ex)
            {

                // The outer handler logs and returns the whole exception, including its stack
                // trace, as the error text.
                Renrafen.CommonUtil.Log.WriteLog("订单：" + order.Ordercode + "发货失败,原因：" + ex);

                return "订单：" + order.Ordercode + "发货失败,原因：" + ex;
            }
        }
    }

    /// <summary>
    /// Plain holder that groups a list of orders with a rating level from AppraiseLevelEnum and a
    /// text content; nothing in this service reads or writes it.
    /// </summary>
    public class TradeRateEntity
    {
        public IList<Bill_order> listOrder { get; set; }
        public AppraiseLevelEnum level { get; set; }
        public string content { get; set; }
    }
}
