/*
 * Ships a batch of orders through their shops' platform APIs on background threads; it also checks
 * the refund state of orders found by waybill number and ships single scanned orders. SendItem
 * resets the shared counters and result list, then starts Send on a background thread. Send deals
 * the orders round-robin into up to five lists, runs StartSend on one thread per list, and waits
 * on one ManualResetEvent per worker. Each worker calls the shop's platform service, marks
 * successful orders shipped through the DAO, and updates counters and results under a static lock.
 * It then raises a progress event on the thread that owns ToolServer.InvokeLabel. The finished
 * event is raised at most once per run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.DbEntity.Enum;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.Common;
using jalrero.OrderPrint.IDao;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Top.Api.Request;
using Top.Api.Response;
using Top.Api.Domain;
using ToolServer = Renrafen.ToolBox.Tool.ToolServer;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace jalrero.OrderPrint.Service
{
    public class BatchSendItemService : IBatchSendItemService, IServiceBase
    {
        /// <summary>
        /// Count of orders handled in the current run, failures included. It drives the "remaining"
        /// figure and the finish check in SendProgressChanged.
        /// </summary>
        private int _curIndex;
        /// <summary>
        /// Run flag set by SendItem and cleared by Stop. Workers read it before each order.
        /// </summary>
        private bool _inExc;
        private int _totalCount;
        private int _successCount;
        private int _failCount;
        /// <summary>
        /// One handle per started worker. Each worker sets its handle when it leaves its list, and
        /// Send waits on all of them.
        /// </summary>
        private List<EventWaitHandle> _waits;
        /// <summary>
        /// Guards RaiseFinishedOnce so the finished event fires once per run. Both the last
        /// progress update and Send's wait can reach it.
        /// </summary>
        private bool _finishedRaised;
        private IBatchSendItemDao _dao;
        private IBatchEditPrintInfoDao _editPrintInfoDao;
        /// <summary>
        /// Shop cache keyed by shop id. StartSend reads it, but in this class only ScanCodeSendItem
        /// adds entries; on a miss the shop is fetched from ToolServer.ShopData.
        /// </summary>
        private Dictionary<int, Sys_shop> dicIdAndShop = new Dictionary<int, Sys_shop>();
        private Dictionary<int, Image> dicSysIdAndImageUrl = new Dictionary<int, Image>();
        /// <summary>
        /// Per-order results of the current run, appended under _lockobj by the workers and handed
        /// whole to the finished event.
        /// </summary>
        private List<SendItemStateEntity> listSendState = new List<SendItemStateEntity>();
        
        public BatchSendItemService(IBatchSendItemDao dao, IBatchEditPrintInfoDao editPrintInfoDao)
        {
            _dao = dao;
            _editPrintInfoDao = editPrintInfoDao;
        }

        /// <summary>
        /// Raised with the processed count and a summary text after each non-null order is handled.
        /// </summary>
        public event SendItemProgressChanged SendItemProgressChanged;
        public event SendItemFinished SendItemFinished;

        /// <summary>
        /// Static, so the counters and result lists of every instance of this class are guarded by
        /// the same lock.
        /// </summary>
        private static readonly object _lockobj = new object();

        public IList<Bill_order> GetNeedSendItemOrderList(IList<int> listOrderId)
        {
            // A null or empty id list returns null rather than an empty list, so callers must
            // check for null.
            if (listOrderId == null || listOrderId.Count == 0)
            {
                return null;
            }
            return _dao.GetBillOrder(listOrderId);
        }

        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            _dao.UpdateBillOrder(billOrders);
        }

        /// <summary>
        /// Returns at once; the work runs on a background thread, so a closing application does not
        /// wait for it. A null list throws here on the caller's thread, when Count is read.
        /// </summary>
        public void SendItem(IList<Bill_order> listOrder)
        {
            _totalCount = 0;
            _successCount = 0;
            _curIndex = 0;
            _failCount = 0;
            // A fresh list per run, so a list already passed to an earlier finished event is not
            // appended to by this run.
            listSendState = new List<SendItemStateEntity>();
            _totalCount = listOrder.Count;
            // The counters and flags are reset before the thread starts, because the workers read
            // and change them right away.
            _finishedRaised = false;
            _inExc = true;
            Thread t = new Thread(Send);
            t.IsBackground = true;
            t.Start(listOrder);
        }

        /// <summary>
        /// Runs on the thread started by SendItem. It splits the batch, starts the workers and
        /// blocks until all have signalled, then raises the finished event. Any exception is only
        /// logged.
        /// </summary>
        private void Send(object billOrder)
        {
            try
            {
                // A new list for each run. WaitAllThreadListClose receives this same list.
                _waits = new List<EventWaitHandle>();
                IList<Bill_order> billOrderList = billOrder as IList<Bill_order>;

                var mod0BillOrderList = new List<Bill_order>();
                var mod1BillOrderList = new List<Bill_order>();
                var mod2BillOrderList = new List<Bill_order>();
                var mod3BillOrderList = new List<Bill_order>();
                var mod4BillOrderList = new List<Bill_order>();
                // Deals the orders round-robin by index into five lists. For example, 12 orders
                // give indices 0,5,10 to list 0, 1,6,11 to list 1, 2,7 to list 2, 3,8 to list 3
                // and 4,9 to list 4. With 3 orders only three lists are filled.
                for (int i = 0; i < billOrderList.Count; i++)
                {
                    if (i % 5 == 0)
                    {
                        mod0BillOrderList.Add(billOrderList[i]);
                    }
                    else if (i % 5 == 1)
                    {
                        mod1BillOrderList.Add(billOrderList[i]);
                    }
                    else if (i % 5 == 2)
                    {
                        mod2BillOrderList.Add(billOrderList[i]);
                    }
                    else if (i % 5 == 3)
                    {
                        mod3BillOrderList.Add(billOrderList[i]);
                    }
                    else
                    {
                        mod4BillOrderList.Add(billOrderList[i]);
                    }
                }
                // Each non-empty list gets its own worker thread and its own unsignalled
                // ManualResetEvent. They are passed as a one-entry dictionary, because a thread
                // start takes a single object.
                if (mod0BillOrderList.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Bill_order>> dicSendArgs = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                    ManualResetEvent manualResetEvent = new ManualResetEvent(false);
                    _waits.Add(manualResetEvent);
                    dicSendArgs.Add(manualResetEvent, mod0BillOrderList);
                    Thread t = new Thread(StartSend);
                    t.IsBackground = true;
                    t.Start(dicSendArgs);
                }
                if (mod1BillOrderList.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Bill_order>> dicSendArgs = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                    ManualResetEvent manualResetEvent = new ManualResetEvent(false);
                    _waits.Add(manualResetEvent);
                    dicSendArgs.Add(manualResetEvent, mod1BillOrderList);
                    Thread t = new Thread(StartSend);
                    t.IsBackground = true;
                    t.Start(dicSendArgs);
                }
                if (mod2BillOrderList.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Bill_order>> dicSendArgs = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                    ManualResetEvent manualResetEvent = new ManualResetEvent(false);
                    _waits.Add(manualResetEvent);
                    dicSendArgs.Add(manualResetEvent, mod2BillOrderList);
                    Thread t = new Thread(StartSend);
                    t.IsBackground = true;
                    t.Start(dicSendArgs);
                }
                if (mod3BillOrderList.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Bill_order>> dicSendArgs = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                    ManualResetEvent manualResetEvent = new ManualResetEvent(false);
                    _waits.Add(manualResetEvent);
                    dicSendArgs.Add(manualResetEvent, mod3BillOrderList);
                    Thread t = new Thread(StartSend);
                    t.IsBackground = true;
                    t.Start(dicSendArgs);
                }
                if (mod4BillOrderList.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Bill_order>> dicSendArgs = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                    ManualResetEvent manualResetEvent = new ManualResetEvent(false);
                    _waits.Add(manualResetEvent);
                    dicSendArgs.Add(manualResetEvent, mod4BillOrderList);
                    Thread t = new Thread(StartSend);
                    t.IsBackground = true;
                    t.Start(dicSendArgs);
                }
                // With an empty batch no worker is started, so this branch is skipped and Send
                // raises no finished event.
                if (_waits.Count > 0)
                {
                    WaitAllThreadListClose(_waits);
                    RaiseFinishedOnce();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);
            }
        }

        /// <summary>
        /// Worker body. For the one dictionary entry it processes the orders in sequence, then sets
        /// the entry's handle so Send's wait can end.
        /// </summary>
        private void StartSend(object billOrders)
        {
            Dictionary<EventWaitHandle, IList<Bill_order>> dicBillOrder = billOrders as Dictionary<EventWaitHandle, IList<Bill_order>>;
            foreach (var item in dicBillOrder)
            {
                var currBillOrderList = item.Value;
                Sys_shop currShop = null;
                SendItemStateEntity currSendStateEntity = null;
                foreach (Bill_order order in currBillOrderList)
                {
                    // A null order counts as a failure and advances the index. It adds no result
                    // entry and raises no progress event.
                    if (order == null)
                    {
                        lock (_lockobj)
                        {
                            _failCount++;
                            _curIndex++;
                        }
                        continue;
                    }
                    // Stop only clears _inExc, and this check is made once per order. An order
                    // already being sent still completes, and the worker skips the rest of its
                    // list and sets its handle.
                    if (!_inExc)
                    {
                        break;
                    }
                    // Each order starts as a success; the later steps switch it to failure.
                    currSendStateEntity = new SendItemStateEntity();
                    currSendStateEntity.orderId = order.Id;
                    currSendStateEntity.Success = true;
                    if (dicIdAndShop.ContainsKey(order.Shopid))
                    {
                        currShop = dicIdAndShop[order.Shopid];
                    }
                    else
                    {
                        currShop = ToolServer.ShopData.GetShopById(order.Shopid);
                    }
                    // With no shop the order is recorded as failed with a fixed message, and the
                    // loop moves on without any API call.
                    if (currShop == null)
                    {
                        Log.WriteLog("获取用户失败(shopId=" + order.Shopid + ")");
                        lock (_lockobj)
                        {
                            _failCount++;
                            _curIndex++;
                            currSendStateEntity.Success = false;
                            currSendStateEntity.Errors = "获取网店数据失败";
                            listSendState.Add(currSendStateEntity);
                        }
                        FireProgressChangedSafe();
                        continue;
                    }
                    string msg = string.Empty;
                    IList<Bill_orderProduct> orderPros = null;
                    try
                    {
                        // Chooses the platform by the shop's Sysid. Sysid 1 calls the Taobao
                        // service with a null product list. Sysid 2 calls the Paipai service,
                        // unless the order's Payacounttype equals PayaccountTypeEnum.支付宝担保; then
                        // the message is left empty, which counts as success. Any other Sysid gets
                        // a fixed failure message.
                        switch (currShop.Sysid)
                        {
                            case 1:
                                msg = new TaobaoApiService().DealItem(currShop, order, orderPros);
                                break;
                            case 2:
                                if (order.Payacounttype != (int)PayaccountTypeEnum.支付宝担保)
                                {
                                    msg = new PaipaiApiService().DealItem(currShop, order);
                                }
                                else
                                {
                                    msg = "";
                                }
                                break;
                            default:
                                msg = "暂不支持该平台";
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("发货异常(orderId=" + order.Id + ")：" + ex.Message);
                        msg = ex.Message;
                    }
                    // The DAO update, the counters and the result list share this lock, so the
                    // five workers update the order and the shared state one at a time.
                    lock (_lockobj)
                    {
                        // An empty message means the API step succeeded. Only then is the order
                        // set to OrderStateEnum.已发货 and written.
                        if (msg.Length > 0)
                        {
                            currSendStateEntity.Success = false;
                        }
                        else
                        {
                            order.State = (int)OrderStateEnum.已发货;
                            order.Modifytime = DateTime.Now;
                            order.Deliverytime = DateTime.Now;
                            try
                            {
                                _dao.UpdateOrder(order);
                                Log.WriteLog("订单编码:" + order.Ordercode + ",运单号:" + order.Logisticsno + "，发货成功。发货时间:" + DateTime.Now);
                            }
                            catch (Exception ex)
                            {
                                // A failed DAO update turns the order into a failure with the
                                // exception text as its error, although the API step already
                                // succeeded.
                                Log.WriteLog("发货异常(orderId=" + order.Id + ")：" + ex.Message);
                                currSendStateEntity.Success = false;
                                msg = ex.Message;
                            }
                        }
                        currSendStateEntity.Errors = msg;
                        if (currSendStateEntity.Success)
                        {
                            _successCount++;
                        }
                        else
                        {
                            _failCount++;
                        }
                        _curIndex++;
                        listSendState.Add(currSendStateEntity);
                    }
                    // Called outside the lock because it may block on the UI thread, and the UI
                    // handler may itself wait for the lock.
                    FireProgressChangedSafe();
                }
                // Set when the list is done, or after an early break caused by Stop.
                item.Key.Set();
            }
        }

        /// <summary>
        /// Waits until every handle in the list is set. It splits the list into groups of at most
        /// 64, the WaitHandle.WaitAll limit, and waits on each group in turn. Send creates at most
        /// five handles, so from Send only the else branch runs.
        /// </summary>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            Dictionary<int, List<EventWaitHandle>> handles = new Dictionary<int, List<EventWaitHandle>>();
            // For example, 130 handles give num = 2 full groups (0–63 and 64–127) and k = 2
            // leftover handles (128 and 129) in a third group.
            if (waits.Count / 64 > 0)
            {
                int num = waits.Count / 64;
                int k = 0;
                for (int i = 0; i < num; i++)
                {
                    List<EventWaitHandle> currhandles = new List<EventWaitHandle>();
                    int n = 0;
                    for (int j = i * 64; j < (i + 1) * 64; j++)
                    {
                        currhandles.Add(waits[j]);
                        n++;
                    }
                    handles.Add(i, currhandles);
                }
                if (waits.Count % 64 > 0)
                {
                    k = waits.Count - num * 64;
                }
                if (k > 0)
                {
                    List<EventWaitHandle> currhandles = new List<EventWaitHandle>();
                    int u = 0;
                    for (int x = 0; x < k; x++)
                    {
                        currhandles.Add(waits[num * 64 + x]);
                        u++;
                    }
                    // The leftover group goes under key num + 1, so key num stays empty. The keys
                    // only need to be distinct.
                    handles.Add(num + 1, currhandles);
                }
                foreach (var item in handles)
                {
                    if (item.Value.Count > 0)
                    {
                        var tempWaits = item.Value.ToArray();
                        WaitHandle.WaitAll(tempWaits);
                    }
                }
            }
            else
            {
                var tempWaits = waits.ToArray();
                WaitHandle.WaitAll(tempWaits);
            }
        }

        /// <summary>
        /// Only clears the flag. Workers stop at their next order check, and the finished event
        /// still comes from Send once every worker has set its handle.
        /// </summary>
        public void Stop()
        {
            _inExc = false;
        }

        /// <summary>
        /// Delegate types for Invoke, which needs a delegate matching the method it marshals.
        /// </summary>
        private delegate void SendItemProgressChangedDel();
        private delegate void SendItemFinishedDel(List<SendItemStateEntity> listSendState);

        /// <summary>
        /// Reads the counters without taking the lock, on whichever thread FireProgressChangedSafe
        /// chose. For example, with 10 orders, 6 succeeded and 1 failed, the index is 7 and the
        /// text reports 3 remaining.
        /// </summary>
        private void SendProgressChanged()
        {
            if (SendItemProgressChanged != null)
                SendItemProgressChanged(_curIndex, "共 " + _totalCount + " 条订单待发货,成功发货" + _successCount + "条,失败" + _failCount + "条，剩余 " + (_totalCount - _curIndex) + "条!");
            // When the handled count reaches the total, the finished event is raised from here
            // instead of waiting for Send.
            if (_curIndex >= _totalCount)
                RaiseFinishedOnce();
        }

        /// <summary>
        /// The flag is tested and set inside the lock, so only the first caller raises the event.
        /// The raise itself runs outside the lock.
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

        private void FireProgressChangedSafe()
        {
            // When called off the control's thread, the call is marshalled onto the thread that
            // owns ToolServer.InvokeLabel with Invoke, which blocks this worker until the handler
            // returns.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                SendItemProgressChangedDel method = new SendItemProgressChangedDel(SendProgressChanged);
                ToolServer.InvokeLabel.Invoke(method);
            }
            else
            {
                SendProgressChanged();
            }
        }

        /// <summary>
        /// Same marshalling as FireProgressChangedSafe, but it passes the result list as the single
        /// argument.
        /// </summary>
        private void FireUpdateFinishedSafe(List<SendItemStateEntity> listSendState)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                SendItemFinishedDel method = new SendItemFinishedDel(SendFinished);
                ToolServer.InvokeLabel.Invoke(method, new object[] { listSendState });
            }
            else
            {
                SendFinished(listSendState);
            }
        }

        private void SendFinished(List<SendItemStateEntity> listSendState)
        {
            if (SendItemFinished != null)
                SendItemFinished(listSendState);
        }

        #region 获取订单状态
        /// <summary>
        /// 获取系统图标
        /// </summary>
        /// <param name="sysId">系统id</param>
        /// <returns></returns>
        public Image GetSysImage(int sysId)
        {
            return ToolServer.GetSysImg(sysId);
        }

        /// <summary>
        /// Goes straight to ToolServer.ShopData and does not use or fill dicIdAndShop.
        /// </summary>
        public Sys_shop GetShopById(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }

        /// <summary>
        /// Maps stored state numbers 0 to 5 to their OrderStateEnum text through OrderStateGetter.
        /// Any other number gives an empty string.
        /// </summary>
        public string GetOrderState(int state)
        {
            if (state == 0)
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.等待付款);
            else if (state == 1)
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.待发货);
            else if (state == 2)
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.已发货);
            else if (state == 3)
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.未付款关闭);
            else if (state == 4)
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.已付款关闭);
            else if (state == 5)
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.交易成功);
            return "";
        }

        /// <summary>
        /// The returned orders may have their State changed in memory by GetOrderStatus; nothing
        /// here writes those changes to the DAO.
        /// </summary>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            IList<Bill_order> orderList = _dao.GetOrderByLogisticNo(logisticNo);
            GetOrderStatus(orderList);//检测订单状态
            return orderList;
        }
        /// <summary>
        /// Re-checks orders whose State is OrderStateEnum.待发货 against the remote refund and
        /// shipping handlers, grouped by shop id. It changes State only on the objects passed in.
        /// Orders in any other state are skipped.
        /// </summary>
        private void GetOrderStatus(IList<Bill_order> orderList)
        {
            Dictionary<int, IList<Bill_order>> dicOrdersByShopId = new Dictionary<int, IList<Bill_order>>();
            if (orderList != null && orderList.Count > 0)
            {
                foreach (Bill_order order in orderList)
                {
                    if (order.State != (int)OrderStateEnum.待发货)
                        continue;
                    if (dicOrdersByShopId.ContainsKey(order.Shopid))
                    {
                        dicOrdersByShopId[order.Shopid].Add(order);
                    }
                    else
                    {
                        dicOrdersByShopId.Add(order.Shopid, new List<Bill_order>() { order });
                    }
                }
                if (dicOrdersByShopId != null && dicOrdersByShopId.Count > 0)
                {
                    //按shopid处理
                    foreach (int shopid in dicOrdersByShopId.Keys)
                    {
                        if (dicOrdersByShopId[shopid] != null && dicOrdersByShopId[shopid].Count > 0)
                        {
                            foreach (Bill_order order in dicOrdersByShopId[shopid])
                            {
                                try
                                {
                                    #region taobao平台
                                    // The refund-check response is parsed only when it lacks the
                                    // 你无权访问 text. The orderCode of the first element of its
                                    // "orders" array becomes the trade id. If no id is found, the
                                    // else branch checks for reshipment.
                                    string strRespons = GetRespons(order.Ordercode);//检验订单是否退款
                                    string strTid = string.Empty;
                                    if (!strRespons.Contains("你无权访问"))
                                    {
                                        JObject joRespons = JsonConvert.DeserializeObject(strRespons) as JObject;
                                        if (joRespons != null)
                                        {
                                            JArray jaDetail = joRespons["orders"] as JArray;
                                            if (jaDetail != null && jaDetail.First != null)
                                            {
                                                joRespons = JsonConvert.DeserializeObject(jaDetail.First.ToString()) as JObject;
                                                JValue jVTid = joRespons["orderCode"] as JValue;
                                                if (jVTid != null && jVTid.Value != null)
                                                {
                                                    strTid = DataConvert.ToString(jVTid.Value);
                                                }
                                            }
                                        }
                                    }
                                    if (!string.IsNullOrEmpty(strTid))
                                    {
                                        // Starts true and becomes false as soon as any sub-order
                                        // maps to RefundStateEnum.未退款 or 关闭退款. For example,
                                        // sub-orders "SUCCESS" and "WAIT_SELLER_AGREE" keep it
                                        // true, so the order becomes OrderStateEnum.交易成功. A trade
                                        // with no sub-orders changes nothing.
                                        bool blIsRefundAll = true;
                                        TradeFullinfoGetRequest req = new TradeFullinfoGetRequest();
                                        req.Fields = "seller_nick,alipay_no,buyer_alipay_no,type,seller_memo,seller_flag,buyer_email,buyer_nick,buyer_message,created,sid,tid,seller_rate,buyer_rate,status,payment,discount_fee,adjust_fee,post_fee,total_fee,pay_time,end_time,modified,consign_time,received_payment,pic_path,num,price,cod_fee,cod_status,shipping_type,receiver_name,receiver_state,receiver_city,receiver_district,receiver_address,receiver_zip,receiver_mobile,receiver_phone,orders.title,orders.pic_path,orders.price,orders.num,orders.iid,orders.num_iid,orders.sku_id,orders.refund_status,orders.status,orders.oid,orders.total_fee,orders.payment,orders.discount_fee,orders.adjust_fee,orders.sku_properties_name,orders.item_meal_name,orders.buyer_rate,orders.seller_rate,orders.outer_iid,orders.outer_sku_id,orders.seller_type,trade_memo,service_orders,service_orders.payment,service_orders.total_fee,invoice_name,promotion_details,tmallDelivery,3plTiming,cnService,osDate,esDate,osRange,esRange,cutoffMinutes,esTime,deliveryTime,collectTime,sendTime,signTime,deliveryCps,store_code,gatherLastCenter,gatherStation";
                                        req.Tid = DataConvert.ToLong(strTid);
                                        // Fetches the full trade through ToolServer.Taobao for
                                        // this shop id and logs the trade with GetResponse.SaveLog
                                        // before it is examined.
                                        TradeFullinfoGetResponse response = ToolServer.Taobao.Trade.GetTradeFullinfo(req, shopid);
                                        if (response != null)
                                        {
                                            GetResponse.SaveLog(response.Trade, shopid, "taobao.trade.fullinfo.get", "检测订单状态");
                                            Trade trade = response.Trade;
                                            if (trade != null && trade.Orders != null && trade.Orders.Count > 0)
                                            {
                                                foreach (Order temp in trade.Orders)
                                                {
                                                    int refundState = RefundStateConvert(temp.RefundStatus);
                                                    if (refundState == (int)RefundStateEnum.未退款 || refundState == (int)RefundStateEnum.关闭退款)
                                                    {
                                                        blIsRefundAll = false;
                                                        break;
                                                    }
                                                }
                                                if (blIsRefundAll)
                                                    order.State = (int)OrderStateEnum.交易成功;
                                            }
                                        }
                                    }
                                    else//退款订单，检验是否重新发货
                                    {
                                        // When the refund check gave no trade id, the shipping
                                        // handler is queried for the same order code. A non-empty
                                        // orderCode in its first "orders" element sets the order
                                        // to OrderStateEnum.已发货.
                                        string strRes = GetSendGoodRespons(order.Ordercode);
                                        if (!strRes.Contains("你无权访问"))
                                        {
                                            JObject joRespons = JsonConvert.DeserializeObject(strRes) as JObject;
                                            if (joRespons != null)
                                            {
                                                JArray jaDetail = joRespons["orders"] as JArray;
                                                if (jaDetail != null && jaDetail.First != null)
                                                {
                                                    joRespons = JsonConvert.DeserializeObject(jaDetail.First.ToString()) as JObject;
                                                    JValue jVTid = joRespons["orderCode"] as JValue;
                                                    if (jVTid != null && jVTid.Value != null && !string.IsNullOrEmpty(DataConvert.ToString(jVTid.Value)))
                                                    {
                                                        order.State = (int)OrderStateEnum.已发货;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    #endregion
                                }
                                catch (Exception ex)
                                {
                                    // Any exception is logged and ends the loop for this shop
                                    // only. The rest of that shop's orders stay unchecked, and the
                                    // other shops still run.
                                    Log.WriteLog(ex);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 检验退款
        /// </summary>
        /// <returns></returns>
        private string GetRespons(string ordercode)
        {
            // GET request carrying the order code as tids, Sysid 1 and the value from
            // GetSszgpassword. The raw response text is returned for JSON parsing in
            // GetOrderStatus.
            return jalrero.OrderPrint.Common.GetResponse.doGet("https://api.example/Handlers/RefundOrderCheck.ashx?sysId=1&tids=" + ordercode + "&&sszgpassword=" + jalrero.OrderPrint.Common.GetResponse.GetSszgpassword());
        }
        /// <summary>
        /// 检验退款后是否重新发货
        /// </summary>
        /// <param name="ordercode"></param>
        /// <returns></returns>
        private string GetSendGoodRespons(string ordercode)
        {
            string strUrl = "https://api.example/Handlers/tbTradeOrder.ashx?";
            strUrl += "sysId=1&tids=" + ordercode + "&&sszgpassword=" + jalrero.OrderPrint.Common.GetResponse.GetSszgpassword();
            return jalrero.OrderPrint.Common.GetResponse.doGet(strUrl);
        }

        /// <summary>
        /// Maps a Taobao refund status string to a RefundStateEnum value after trimming. Null or
        /// empty maps to 未退款, as does any unknown text. For example, " CLOSED " maps to 关闭退款, and
        /// both "SUCCESS" and "DS_REFUND_OK" map to 退款成功.
        /// </summary>
        private int RefundStateConvert(string apiRefundState)
        {
            if (string.IsNullOrEmpty(apiRefundState))
                return (int)RefundStateEnum.未退款;
            switch (apiRefundState.Trim())
            {
                case "WAIT_SELLER_AGREE":
                    return (int)RefundStateEnum.买家已经申请退款_等待卖家同意;
                case "WAIT_BUYER_RETURN_GOODS":
                    return (int)RefundStateEnum.卖家已经同意退款_等待买家退货;
                case "WAIT_SELLER_CONFIRM_GOODS":
                    return (int)RefundStateEnum.买家已经退货_等待卖家确认收货;
                case "SELLER_REFUSE_BUYER":
                    return (int)RefundStateEnum.卖家拒绝退款;
                case "CLOSED":
                    return (int)RefundStateEnum.关闭退款;
                case "SUCCESS":
                    return (int)RefundStateEnum.退款成功;
                case "DS_REFUND_OK":
                    return (int)RefundStateEnum.退款成功;
                default:
                    return (int)RefundStateEnum.未退款;
            }
        }
        #endregion

        #region 扫描发货
        /// <summary>
        /// Ships one scanned order synchronously and returns an empty string on success, otherwise
        /// an error text. It always uses the Taobao service, whatever the shop's Sysid.
        /// </summary>
        public string ScanCodeSendItem(Bill_order order)
        {
            try
            {
                string msg = string.Empty;
                Sys_shop currShop = null;
                if (dicIdAndShop.ContainsKey(order.Shopid))
                {
                    currShop = dicIdAndShop[order.Shopid];
                }
                else
                {
                    currShop = ToolServer.ShopData.GetShopById(order.Shopid);
                }
                if (currShop == null)
                {
                    Log.WriteLog("获取用户失败(shopId=" + order.Shopid + ")");
                    msg = "获取网店数据失败";
                }
                else
                {
                    // The found shop is cached under the lock, with a second key check, so later
                    // lookups by this service skip ToolServer.ShopData.
                    lock (_lockobj)
                    {
                        if (!dicIdAndShop.ContainsKey(order.Shopid))
                        {
                            dicIdAndShop.Add(order.Shopid, currShop);
                        }
                    }
                    try
                    {
                        IList<Bill_orderProduct> orderPros = null;
                        msg = new TaobaoApiService().DealItem(currShop, order, orderPros);
                    }
                    catch (Exception ex)
                    {
                        // An API exception is replaced by a fixed message with the order code, so
                        // the order is not marked shipped.
                        msg = "发货失败!订单编号:" + order.Ordercode;
                        Log.WriteLog(ex.Message + "，" + msg);
                    }
                }
                // Only an empty message marks the order shipped, sets both timestamps and writes
                // it through the DAO.
                if (string.IsNullOrEmpty(msg))
                {
                    order.State = (int)OrderStateEnum.已发货;
                    order.Modifytime = DateTime.Now;
                    order.Deliverytime = DateTime.Now;
                    _dao.UpdateOrder(order);
                    Log.WriteLog("订单编码:" + order.Ordercode + ",运单号:" + order.Logisticsno + "，发货成功。发货时间:" + DateTime.Now);
                }
                return msg;
            }
            catch (Exception ex)
            {
                Log.WriteLog("订单：" + order.Ordercode + "发货失败,原因：" + ex);
                return "订单：" + order.Ordercode + "发货失败,原因：" + ex;
            }
        }
        #endregion
    }

    /// <summary>
    /// Plain data holder: a list of orders with an AppraiseLevelEnum level and a content text.
    /// </summary>
    public class TradeRateEntity
    {
        public IList<Bill_order> listOrder { get; set; }
        public AppraiseLevelEnum level { get; set; }
        public string content { get; set; }
    }
}
