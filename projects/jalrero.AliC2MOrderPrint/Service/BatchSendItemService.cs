/*
 * Sends shipments for store orders, either in bulk on background threads or one at a time. It also
 * checks orders found by logistics number for refunds under way. SendItem resets the shared
 * counters and starts a thread running Send, which deals the orders round-robin into up to five
 * lists, starts one worker per non-empty list and blocks until every worker sets its
 * ManualResetEvent. Each worker calls DealItem per order, saves successes through the DAO, updates
 * counters and the state list under a shared lock, and reports progress on the UI thread.
 * GetOrderByLogisticNo loads orders and switches those with refunds under way to InventoryLock in
 * memory.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DalreTro;
using DalreTro.Request;
using Jalrero.OrderCommon.Common;
using jalrero.AliC2MOrderPrint.Common;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IService;
using IBatchEditPrintInfoDao = jalrero.AliC2MOrderPrint.IDao.IBatchEditPrintInfoDao;
using IBatchSendItemDao = jalrero.AliC2MOrderPrint.IDao.IBatchSendItemDao;
using IBatchSendItemService = jalrero.AliC2MOrderPrint.IService.IBatchSendItemService;
using System.Threading;
using IOrderListService = jalrero.AliC2MOrderPrint.IService.IOrderListService;
using IBatchSendSubItemDao = jalrero.AliC2MOrderPrint.IDao.IBatchSendSubItemDao;
using IBatchSendSubItemService = jalrero.AliC2MOrderPrint.IService.IBatchSendSubItemServer;
using Jalrero.OrderCommon.DzmdInfo;
using jalrero.DbEntity;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Renrafen.ApiClient;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.AliC2MOrderPrint.Service
{
    /// <summary>
    /// 批量发货类
    /// </summary>
    public class BatchSendItemService : IBatchSendItemService, IServiceBase
    {

        /// <summary>
        /// Counts every order handled so far, whether it succeeded or failed. Progress reports it,
        /// and comparing it with _totalCount tells when a run is complete.
        /// </summary>
        private int _curIndex;//当前数据值
        /// <summary>
        /// SendItem sets this flag to true and Stop clears it. Each worker reads it before every
        /// order and leaves its loop once it is false.
        /// </summary>
        private bool _inExc = false;

        /// <summary>
        /// Shop cache keyed by shop id. StartSend and ScanCodeSendItem both read it before falling
        /// back to ToolServer.ShopData, but only ScanCodeSendItem adds entries.
        /// </summary>
        private Dictionary<int, Sys_shop> dicIdAndShop = new Dictionary<int, Sys_shop>();
        private Dictionary<int, Image> dicSysIdAndImageUrl = new Dictionary<int, Image>();
        /// <summary>
        /// One entry per order that got past the null check, added by the workers under _lockobj.
        /// The finished event receives it. Null orders are counted as failures but add no entry, so
        /// 10 orders with one null give 9 entries.
        /// </summary>
        private List<SendItemStateEntity> listSendState = new List<SendItemStateEntity>();

        /// <summary>
        /// Set to the list count by SendItem. The remaining count shown in progress is this value
        /// minus _curIndex.
        /// </summary>
        private int _totalCount; //获取总数据值
        private int _successCount; //执行成功数
        private int _failCount;    //执行失败数

        /// <summary>
        /// One handle per worker thread, so there are at most five. Each run of Send builds a new
        /// list.
        /// </summary>
        private List<EventWaitHandle> _waits;

        private IBatchSendItemDao _dao;
        private IBatchEditPrintInfoDao _editPrintInfoDao;
        private IOrderListService _orderListService;
        private IBatchSendSubItemDao _IBatchSendSubItemDao;

        /// <summary>
        /// 构造值
        /// </summary>
        public BatchSendItemService(IBatchSendItemDao dao, IBatchEditPrintInfoDao editPrintInfoDao, IOrderListService orderListService, IBatchSendSubItemDao IBatchSendSubItemDao)
        {
            this._dao = dao;
            this._editPrintInfoDao = editPrintInfoDao;
            this._orderListService = orderListService;
            this._IBatchSendSubItemDao = IBatchSendSubItemDao;
        }

        /// <summary>
        /// 取得需要发货的订单列表
        /// </summary>
        /// <param name="listOrderId"> </param>
        /// <returns></returns>
        public IList<Bill_order> GetNeedSendItemOrderList(IList<int> listOrderId)
        {
            // A null or empty id list returns null rather than an empty list, so callers must
            // check for null.
            if (listOrderId == null || listOrderId.Count == 0)
                return null;
            return this._dao.GetBillOrder(listOrderId);
        }

        /// <summary>
        /// 更新订单信息
        /// </summary>
        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            this._dao.UpdateBillOrder(billOrders);
        }

        /// <summary>
        /// 发货
        /// </summary>
        /// <param name="listOrder"></param>
        public void SendItem(IList<Bill_order> listOrder)
        {
            // Counters are reset before the thread starts, so a second call while a run is active
            // shares and resets the counts of the first; the report list is renewed for each run.
            this._totalCount = 0;
            this._successCount = 0;
            this._curIndex = 0;
            this._failCount = 0;
            this.listSendState = new List<SendItemStateEntity>();
            // A null list throws here, before any thread starts. An empty list gives a total of 0,
            // starts no workers, and so raises neither progress nor finished.
            this._totalCount = listOrder.Count;
            // The flag must be true before the thread starts, or the workers would leave their
            // loops at once.
            _inExc = true;

            // The list is the thread's start argument and Send casts it back. This call returns at
            // once, and results arrive only through the two events.
            new Thread(Send) { IsBackground = true }.Start(listOrder);
        }

        //发货方法
        private void Send(object billOrder)
        {
            try
            {

                // The handle list is rebuilt on every run, so handles from an earlier run are not
                // waited on again.
                _waits = new List<EventWaitHandle>();

                var billOrderList = billOrder as IList<Bill_order>;

                IList<Bill_order> billOrderPartOne = new List<Bill_order>();
                IList<Bill_order> billOrderPartTwo = new List<Bill_order>();
                IList<Bill_order> billOrderPartThree = new List<Bill_order>();
                IList<Bill_order> billOrderPartFour = new List<Bill_order>();
                IList<Bill_order> billOrderPartFive = new List<Bill_order>();
                // Orders are dealt round-robin by index modulo 5. For 7 orders, indexes 0 and 5 go
                // to part one, 1 and 6 to part two, and 2, 3 and 4 to parts three to five. Each
                // worker therefore gets either the floor or the ceiling of count/5 orders.
                for (int i = 0; i < billOrderList.Count; i++)
                {
                    if (i % 5 == 0)
                    {
                        billOrderPartOne.Add(billOrderList[i]);
                    }
                    else if (i % 5 == 1)
                    {
                        billOrderPartTwo.Add(billOrderList[i]);
                    }
                    else if (i % 5 == 2)
                    {
                        billOrderPartThree.Add(billOrderList[i]);
                    }
                    else if (i % 5 == 3)
                    {
                        billOrderPartFour.Add(billOrderList[i]);
                    }
                    else
                    {
                        billOrderPartFive.Add(billOrderList[i]);
                    }
                }

                // Each block pairs a new unsignalled ManualResetEvent with its list in a one-entry
                // dictionary. The handle is added to _waits before the thread starts so the wait
                // below covers it. Empty parts start no thread, so fewer than five orders start
                // fewer workers.
                if (billOrderPartOne.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Bill_order>> keyValues = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                    var mre = new ManualResetEvent(false);
                    _waits.Add(mre);
                    keyValues.Add(mre, billOrderPartOne);
                    new Thread(StartSend) { IsBackground = true }.Start(keyValues);
                }

                if (billOrderPartTwo.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Bill_order>> keyValues = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                    var mre = new ManualResetEvent(false);
                    _waits.Add(mre);
                    keyValues.Add(mre, billOrderPartTwo);
                    new Thread(StartSend) { IsBackground = true }.Start(keyValues);
                }

                if (billOrderPartThree.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Bill_order>> keyValues = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                    var mre = new ManualResetEvent(false);
                    _waits.Add(mre);
                    keyValues.Add(mre, billOrderPartThree);
                    new Thread(StartSend) { IsBackground = true }.Start(keyValues);
                }

                if (billOrderPartFour.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Bill_order>> keyValues = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                    var mre = new ManualResetEvent(false);
                    _waits.Add(mre);
                    keyValues.Add(mre, billOrderPartFour);
                    new Thread(StartSend) { IsBackground = true }.Start(keyValues);
                }

                if (billOrderPartFive.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Bill_order>> keyValues = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                    var mre = new ManualResetEvent(false);
                    _waits.Add(mre);
                    keyValues.Add(mre, billOrderPartFive);
                    new Thread(StartSend) { IsBackground = true }.Start(keyValues);
                }

                // With no handles nothing is waited on and no finished event is raised here.
                if (_waits.Count > 0)
                {
                    // This blocks the background Send thread, not the UI, until every worker has
                    // called Set on its handle.
                    WaitAllThreadListClose(_waits);
                    // If all workers are done but the index is still below the total, orders were
                    // skipped after Stop. For example, 10 orders stopped after 6 leave 6 < 10, so
                    // finished is raised here with the partial list.
                    if (_curIndex < _totalCount)
                    {
                        FireUpdateFinishedSafe(listSendState);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions thrown while splitting or waiting are only logged. In that case no
                // finished event follows from this method.
                Log.WriteLog(ex.Message);
            }
        }

        /// <summary>
        /// The lock object is static, so every instance of this service shares it. It guards the
        /// counters, listSendState and the shop cache.
        /// </summary>
        private static readonly object _lockobj = new object();

        private void StartSend(object billOrders)
        {
            // The dictionary built in Send holds a single entry, so the outer loop runs once per
            // worker.
            var sendItemOrderList = billOrders as Dictionary<EventWaitHandle, IList<Bill_order>>;
            foreach (var bill in sendItemOrderList)
            {
                IList<Bill_order> orderInfo = bill.Value;
                Sys_shop shopInfo = null;
                SendItemStateEntity stateEntity = null;

                string errMsg = string.Empty;


                foreach (Bill_order t in orderInfo)
                {
                    // A null order is counted as a failure and the index advances. It adds no
                    // state entry and raises no progress event, and the continue also releases the
                    // lock.
                    if (t == null)
                    {
                        lock (_lockobj)
                        {
                            this._failCount++;
                            this._curIndex++;
                            continue;
                        }
                    }
                    // Stop only takes effect between orders; an order already being sent finishes.
                    // Leaving the loop here still sets the handle below, so the waiting thread
                    // resumes and raises the finished event.
                    if (_inExc == false)
                        break;
                    // Success starts true and is cleared by any failure below.
                    stateEntity = new SendItemStateEntity();
                    stateEntity.orderId = t.Id;
                    stateEntity.Success = true;
                    #region 取订单对应的网店
                    // Only the cache or ToolServer.ShopData is used here, and this loop never adds
                    // to the cache.
                    if (dicIdAndShop.ContainsKey(t.Shopid))
                        shopInfo = dicIdAndShop[t.Shopid];
                    else
                        shopInfo = ToolServer.ShopData.GetShopById(t.Shopid);
                    #endregion

                    // A missing shop is recorded as a failure with a fixed message. Progress is
                    // raised after the lock is released.
                    if (shopInfo == null) //没指定用户的订单
                    {
                        Log.WriteLog("获取用户失败(shopId=" + t.Shopid + ")");
                        lock (_lockobj)
                        {
                            this._failCount++;
                            this._curIndex++;
                            stateEntity.Success = false;
                            stateEntity.Errors = "获取网店数据失败";
                            listSendState.Add(stateEntity);
                        }
                        FireProgressChangedSafe();
                        continue;
                    }

                    // The error text is reset for each order so one order's error is not carried
                    // into the next.
                    errMsg = string.Empty;

                    try
                    {
                        // DealItem returns error text, and an empty string means the order was
                        // sent. A new IxvonexApiService is created for each order.
                        errMsg = new IxvonexApiService(_orderListService, _IBatchSendSubItemDao).DealItem(shopInfo, t, false);
                    }
                    catch (Exception ex)
                    {
                        // The exception message becomes the error text, so the order below is
                        // counted as failed.
                        Log.WriteLog("发货异常(orderId=" + t.Id + ")：" + ex.Message);
                        errMsg = ex.Message;
                    }
                    // The lock covers the outcome decision, the database save, the counters and
                    // the list append. The five workers cannot interleave these steps, so the
                    // saves run one at a time.
                    lock (_lockobj)
                    {
                        //订单结算处理
                        if (errMsg.Length > 0)
                        {
                            stateEntity.Success = false;
                        }
                        else
                        {
                            // Only an order with no error text is marked Send with modify and
                            // delivery times set to now. If the save then throws, the order counts
                            // as a failure with that message even though DealItem already
                            // succeeded.
                            t.State = (int)OrderStateEnum.Send;
                            t.Modifytime = DateTime.Now;
                            t.Deliverytime = DateTime.Now;
                            try
                            {
                                _dao.UpdateOrder(t);
                            }
                            catch (Exception ex)
                            {
                                Log.WriteLog("发货异常(orderId=" + t.Id + ")：" + ex.Message);
                                stateEntity.Success = false;
                                errMsg = ex.Message;
                            }

                        }
                        stateEntity.Errors = errMsg;
                        if (stateEntity.Success)
                        {
                            _successCount++;
                        }
                        else
                        {
                            _failCount++;
                        }
                        // The index advances exactly once per order, whatever the outcome.
                        _curIndex++;
                        listSendState.Add(stateEntity);
                    }
                    // Progress is raised outside the lock. It is marshalled to the UI thread when
                    // called from a worker.
                    FireProgressChangedSafe();
                }
                // This runs both when the list ends and when Stop breaks the loop, so Send's wait
                // always ends for this worker.
                bill.Key.Set();//子订单批量发货完成
            }
        }
        #region 批量等待 多线程
        /// <summary>
        /// 批量等待
        /// </summary>
        /// <param name="waits"></param>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            // WaitHandle.WaitAll accepts at most 64 handles, so larger lists are split into groups
            // of 64 that are waited on one after another. Send never has more than five handles,
            // so it takes the else branch.
            Dictionary<int, List<EventWaitHandle>> dictionary = new Dictionary<int, List<EventWaitHandle>>();

            if (waits.Count / 64 > 0)
            {
                // For 130 handles, threadCount is 2, the full groups hold handles 0-63 and 64-127,
                // and the remainder group holds 128 and 129.
                int threadCount = waits.Count / 64;
                int restCount = 0;
                for (int i = 0; i < threadCount; i++)
                {
                    List<EventWaitHandle> handles = new List<EventWaitHandle>();
                    int no = 0;
                    for (int j = i * 64; j < (i + 1) * 64; j++)
                    {
                        handles.Add(waits[j]);
                        no = no + 1;
                    }
                    dictionary.Add(i, handles);
                }
                if (waits.Count % 64 > 0)
                {
                    restCount = waits.Count - threadCount * 64;
                }
                if (restCount > 0)
                {
                    List<EventWaitHandle> handles = new List<EventWaitHandle>();
                    int no = 0;
                    for (int i = 0; i < restCount; i++)
                    {
                        handles.Add(waits[threadCount * 64 + i]);
                        no = no + 1;
                    }
                    // The remainder group gets its own key after the full groups. Dictionary order
                    // then waits on it last.
                    dictionary.Add(threadCount + 1, handles);
                }

                // The groups are waited on in turn. Since every handle must be set before the
                // method returns, the order of the groups does not change when it returns.
                foreach (var item in dictionary)
                {
                    if (item.Value.Count > 0)
                    {
                        WaitHandle[] waithandles = item.Value.ToArray();
                        WaitHandle.WaitAll(waithandles);
                    }
                }
            }
            else
            {
                // Fewer than 64 handles are waited on in one call. Send only calls this with a
                // non-empty list, because WaitAll rejects an empty array.
                WaitHandle[] waithandles = waits.ToArray();
                WaitHandle.WaitAll(waithandles);
            }
        }
        #endregion
        /// <summary>
        /// 中断进场
        /// </summary>
        public void Stop()
        {
            // Stop only clears the flag. Workers finish the order in hand, leave at the next check
            // and set their handles, and Send then raises finished with the partial list.
            _inExc = false;
        }

        #region 事件
        public event SendItemProgressChanged SendItemProgressChanged;
        /// <summary>
        /// These private delegates let the events be raised through Control-style Invoke on the UI
        /// thread.
        /// </summary>
        private delegate void SendItemProgressChangedDel();
        public event SendItemFinished SendItemFinished;
        private delegate void SendItemFinishedDel(List<SendItemStateEntity> listSendState);
        private void SendProgressChanged()
        {
            if (SendItemProgressChanged != null)
            {
                // The handler gets the processed index and a summary. With 10 orders after 3
                // successes and 1 failure, the text reads 共 10 条订单待发货,成功发货3条,失败1条，剩余 6条!
                SendItemProgressChanged(_curIndex, "共 " + _totalCount + " 条订单待发货,成功发货" + _successCount + "条,失败" + _failCount + "条，剩余 " + (_totalCount - _curIndex) + "条!");
            }
            // Progress runs after every counted order, and the order that brings the index up to
            // the total also raises the finished event, so it fires once per run and only when
            // progress is reported for that last order; a stopped run raises it from Send instead.
            if (_curIndex >= _totalCount)
            {
                // The live state list is passed on, not a copy.
                FireUpdateFinishedSafe(listSendState);
            }
        }

        private void FireProgressChangedSafe()
        {
            // From a worker thread, Invoke runs the handler on the thread that owns InvokeLabel
            // and waits for it to return. The worker therefore pauses while the UI handles each
            // progress report.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                var handle = new SendItemProgressChangedDel(SendProgressChanged);
                ToolServer.InvokeLabel.Invoke(handle);
            }
            else { SendProgressChanged(); }
        }
        private void FireUpdateFinishedSafe(List<SendItemStateEntity> listSendState)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                var handle = new SendItemFinishedDel(SendFinished);
                // The list is the single argument that matches SendItemFinishedDel.
                ToolServer.InvokeLabel.Invoke(handle, new object[] { listSendState });
            }
            else { SendFinished(listSendState); }
        }
        /// <summary>
        /// Raises SendItemFinished with the list when a handler is attached, and does nothing
        /// otherwise.
        /// </summary>
        private void SendFinished(List<SendItemStateEntity> listSendState)
        {
            if (SendItemFinished != null)
            {
                SendItemFinished(listSendState);
            }
        }
        #endregion

        /// <summary>
        /// 获取订单商品图片
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public System.Drawing.Image GetSysImage(int sysId)
        {
            // Delegates straight to ToolServer.GetSysImg. The image cache field is not used on
            // this path.
            return ToolServer.GetSysImg(sysId);
        }

        /// <summary>
        /// 获取网店
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Sys_shop GetShopById(int shopId)
        {
            // This reads ToolServer.ShopData directly and does not use or fill the shop cache.
            return ToolServer.ShopData.GetShopById(shopId);
        }

        /// <summary>
        /// 获取订单状态
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public string GetOrderState(int state)
        {
            // Six known state values map to display text through OrderStateGetter. Any other value
            // returns an empty string.
            if (state == (int)OrderStateEnum.Exception)  //异常
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.Exception);
            }
            else if (state == (int)OrderStateEnum.Init)  //新订单
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.Init);
            }
            else if (state == (int)OrderStateEnum.Send)  //已发货
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.Send);
            }
            else if (state == (int)OrderStateEnum.flawOrder)  //缺货
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.flawOrder);
            }
            else if (state == (int)OrderStateEnum.Lock)  //已锁定
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.Lock);
            }
            else if (state == (int)OrderStateEnum.InventoryLock)  //已产生售后
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.InventoryLock);
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// 通过物流单号拉取订单
        /// </summary>
        /// <param name="logisticNo"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            // States of the loaded orders are changed in place before returning. The changes are
            // not saved, and a null result passes through unchanged.
            IList<Bill_order> listBillOrder = this._dao.GetOrderByLogisticNo(logisticNo);
            this.GetOrderStatus(listBillOrder);

            return listBillOrder;
        }

        private void GetOrderStatus(IList<Bill_order> orderList)
        {
            // Only orders whose State equals 1 are checked. They are grouped by shop id so that
            // one remote request is made per shop.
            Dictionary<int, IList<Bill_order>> dic_Orders = new Dictionary<int, IList<Bill_order>>();

            if (orderList != null && orderList.Count > 0)
            {
                foreach (var Order in orderList)
                {
                    if (Order.State == 1)
                    {
                        if (dic_Orders.ContainsKey(Order.Shopid))
                        {
                            dic_Orders[Order.Shopid].Add(Order);
                        }
                        else
                        {
                            dic_Orders.Add(Order.Shopid, new List<Bill_order>() { Order });
                        }
                    }
                }

                if (dic_Orders != null && dic_Orders.Count > 0)
                {
                    foreach (var orders in dic_Orders.Keys)
                    {
                        if (dic_Orders[orders] != null && dic_Orders[orders].Count > 0)
                        {
                            // Order codes are joined with commas, so codes A1 and B2 give "A1,B2".
                            string all_order = string.Empty;
                            foreach (var item in dic_Orders[orders])
                            {
                                if (all_order == "")
                                {
                                    all_order = item.Ordercode;
                                }
                                else
                                {
                                    all_order += "," + item.Ordercode;
                                }
                            }
                            if (!String.IsNullOrEmpty(all_order))
                            {
                                // One GET request carries all of the shop's order codes, and the
                                // reply text is returned unchanged.
                                string res = GetRespons(all_order);
                                // A reply containing this text is treated as access denied and the
                                // shop's orders are left as they are; any other non-JSON reply
                                // is logged and that shop's orders are left as they are.
                                if (!res.Contains("你无权访问"))
                                {
                                    JObject json_res = null;
                                    try
                                    {
                                        // A reply that is not valid JSON, or is JSON but not an
                                        // object, throws inside this try. It is logged, and
                                        // json_res stays null.
                                        json_res = (JObject)JsonConvert.DeserializeObject(res);
                                    }
                                    catch (Exception ex)
                                    {
                                        Log.WriteLog("检查售后订单失败,原因：" + ex.ToString());
                                    }
                                    if (json_res != null)
                                    {
                                        JArray json_orders = (JArray)JsonConvert.DeserializeObject(DataConvert.ToString(json_res["orders"]));
                                        if (json_orders != null && json_orders.Count > 0)
                                        {
                                            for (int i = 0; i < json_orders.Count; i++)
                                            {
                                                // This is a substring test on the joined codes, so a
                                                // shorter code contained in a longer one also
                                                // passes. The Find below then requires an exact code
                                                // match.
                                                if (all_order.Contains(((JValue)json_orders[i]["orderCode"]).ToString().Replace("\"", "")))
                                                {
                                                    var linq_order = ((List<Bill_order>)dic_Orders[orders]).Find(p => p.Ordercode == ((JValue)json_orders[i]["orderCode"]).ToString().Replace("\"", ""));
                                                    if (linq_order != null)
                                                    {
                                                        // Status starts true and is cleared when a product
                                                        // item has a refund state outside PROCESSING, AGREE,
                                                        // RECEIVE, SUCCESS and MODIFIED.
                                                        bool status = true;
                                                        
                                                        var req = new ixvonexAscpTradeSellerViewGetRequest();
                                                        req.orderId = ((JValue)json_orders[i]["orderCode"]).ToString().Replace("\"", "");
                                                        // The C2M seller view is queried per matched order,
                                                        // using the shop id of the local order.
                                                        var rsp = ToolServer.C2M.Order.AscpTradeSellerViewGet(req, linq_order.Shopid);
                                                        if (rsp != null && rsp.Responses != null)
                                                        {
                                                            foreach (var it in rsp.Responses)
                                                            {
                                                                try
                                                                {
                                                                    if (it != null && it.Result != null && it.Result.Detail != null)
                                                                    {
                                                                        // Items with no refund status are skipped. An item
                                                                        // in REFUND_CLOSED maps to CLOSED, which clears
                                                                        // status and leaves the order alone. If every item
                                                                        // is WAIT_SELLER_AGREE, or no item has a refund
                                                                        // status, status stays true and the order becomes
                                                                        // InventoryLock.
                                                                        foreach (DalreTro.Domain.C2M.AscpProductItem it2 in it.Result.Detail.productItems)
                                                                        {
                                                                            if (it2.refundStatus != null)
                                                                            {
                                                                                int reFundState = RefundStateConvert(it2.refundStatus);
                                                                                if (reFundState != (int)RefundStatus.PROCESSING && reFundState != (int)RefundStatus.AGREE && reFundState != (int)RefundStatus.RECEIVE && reFundState != (int)RefundStatus.SUCCESS && reFundState != (int)RefundStatus.MODIFIED)
                                                                                {
                                                                                    status = false;
                                                                                    break;
                                                                                }
                                                                            }
                                                                        }
                                                                        if (status)
                                                                        {
                                                                            // The new state is only set in memory and reaches
                                                                            // the caller through the returned list.
                                                                            linq_order.State = (int)OrderStateEnum.InventoryLock;
                                                                        }
                                                                    }
                                                                }
                                                                catch (Exception e)
                                                                {
                                                                    // A failure in one response is logged, and any
                                                                    // remaining responses are still examined.
                                                                    Log.WriteLog("检查售后订单失败,原因：" + e.ToString());
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 取订单信息
        /// </summary>
        /// <param name="ordercode"></param>
        /// <returns></returns>
        private string GetRespons(string ordercode)
        {
            // The order codes and the password from GetResponse.GetSszgpassword are placed in the
            // query string as given.
            string url = "https://refund-check.example/Handlers/RefundOrderCheck.ashx?sysId=51&tids=" + ordercode + "&&sszgpassword=" + GetResponse.GetSszgpassword();
            return GetResponse.doGet(url);
        }

        /// <summary>
        /// 1688退款状态转换
        /// </summary>
        /// <param name="apiRefundState"></param>
        /// <returns></returns>
        private int RefundStateConvert(string apiRefundState)
        {
            // The API refund text is trimmed before matching, and any unknown value maps to
            // RefundStatus.Default. The caller checks for null before calling.
            switch (apiRefundState.Trim())
            {
                case "WAIT_SELLER_AGREE":
                    return (int)RefundStatus.AGREE;
                case "WAIT_BUYER_SEND":
                    return (int)RefundStatus.PROCESSING;
                case "WAIT_SELLER_RECEIVE":
                    return (int)RefundStatus.RECEIVE;
                case "REFUND_CLOSED":
                    return (int)RefundStatus.CLOSED;
                case "REFUND_SUCCESS":
                    return (int)RefundStatus.SUCCESS;
                case "WAIT_BUYER_MODIFY":
                    return (int)RefundStatus.MODIFIED;
                default:
                    return (int)RefundStatus.Default;
            }
        }

        /// <summary>
        /// Sends one order synchronously. It returns an empty string on success, or else the error
        /// text.
        /// </summary>
        public string ScanCodeSendItem(Bill_order order)
        {
            string msg = string.Empty;
            try
            {
                #region 取订单对应的网店
                Sys_shop shopInfo = null;
                if (dicIdAndShop.ContainsKey(order.Shopid))
                    shopInfo = dicIdAndShop[order.Shopid];
                else
                    shopInfo = ToolServer.ShopData.GetShopById(order.Shopid);
                #endregion

                if (shopInfo == null) //没指定用户的订单
                {
                    Log.WriteLog("获取用户失败(shopId=" + order.Shopid + ")");
                    msg = "获取网店数据失败";
                }
                else
                {
                    // A shop that is found is added to the cache under the shared lock. Later
                    // scans and batch workers then reuse it without another lookup.
                    lock (_lockobj)
                    {
                        if (!dicIdAndShop.ContainsKey(order.Shopid))
                            dicIdAndShop.Add(order.Shopid, shopInfo);
                    }
                    try
                    {
                        msg = new IxvonexApiService(_orderListService, _IBatchSendSubItemDao).DealItem(shopInfo, order, false);
                    }
                    catch (Exception ex)
                    {
                        // The exception is replaced by a fixed message with the order code, and
                        // the exception detail is only logged.
                        msg = "发货失败!订单编号:" + order.Ordercode;
                        Log.WriteLog(ex.Message + "，" + msg);
                    }
                }

                // Only empty text counts as success. If the save throws, the outer catch returns a
                // message that contains the exception.
                if (string.IsNullOrEmpty(msg))
                {
                    order.State = (int)OrderStateEnum.Send;
                    order.Modifytime = DateTime.Now;
                    order.Deliverytime = DateTime.Now;
                    _dao.UpdateOrder(order);
                    Log.WriteLog("订单编码:" + order.Ordercode + ",运单号:" + order.Logisticsno + "，发货成功。发货时间:" + DateTime.Now.ToString());
                }
                return msg;
            }
            catch (Exception e)
            {
                // Any exception not handled above, including one from the save, is logged and
                // returned as text rather than thrown to the caller.
                Log.WriteLog("订单：" + order.Ordercode + "发货失败,原因：" + e);
                return "订单：" + order.Ordercode + "发货失败,原因：" + e;
            }
        }
    }
}
