/*
 * Ships batches of orders on worker threads and reports progress and results through two events;
 * it also ships single scanned orders and looks up orders by logistics number. SendItem resets the
 * shared counters and starts SendThread. SendThread deals the orders round-robin into up to five
 * groups, starts one StartSend worker per group and waits on one ManualResetEvent per worker. Each
 * worker finds the order's shop through a shared cache, calls DealItem and writes the shipped
 * state to the database. It records counters, state entries and shipped entries under _lockobj.
 * Once every worker has signalled, the shipped entries are uploaded in blocks of 100.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using jalrero.ELMDDOrderPrint.IService;
using jalrero.ELMDDOrderPrint.IDao;

using jalrero.ELMDDOrderPrint.DbEntity;
using System.Threading;
using Renrafen.ToolBox.Tool;

namespace jalrero.ELMDDOrderPrint.Service
{
    /// <summary>
    /// Instance fields hold the per-batch state that the SendThread coordinator and its workers
    /// share. The shop cache is kept across batches and is also used by scan shipments.
    /// </summary>
    public class BatchSendItemService : IBatchSendItemService, Renrafen.ToolBox.Common.IServiceBase
    {
        /// <summary>
        /// Number of orders handled so far, failures included; the progress text reports the
        /// remaining count as _totalCount minus this value.
        /// </summary>
        private int _curIndex;
        /// <summary>
        /// Run flag that SendItem sets and Stop clears; workers check it before each non-null
        /// order.
        /// </summary>
        private bool _inExc;
        /// <summary>
        /// Batch counters that SendItem resets; the workers change them only while holding
        /// _lockobj.
        /// </summary>
        private int _totalCount, _successCount, _failCount;
        /// <summary>
        /// Holds one ManualResetEvent per started worker; SendThread blocks until every one of them
        /// is set.
        /// </summary>
        private List<EventWaitHandle> _waits;
        private IBatchSendItemDao _dao;
        private IBatchEditPrintInfoDao _editPrintInfoDao;
        private IOrderListService _orderListService;
        private IChooseDiffPeopleService _chooseDiffPeopleService;
        /// <summary>
        /// 一次发货操作的所有店铺
        /// </summary>
        private Dictionary<int, Renrafen.ToolBox.DbEntity.Sys_shop> dicIdAndShop = new Dictionary<int, Renrafen.ToolBox.DbEntity.Sys_shop>();
        /// <summary>
        /// 存一个平台对应的logo
        /// </summary>
        private Dictionary<int, System.Drawing.Image> dicSysIdAndImageUrl = new Dictionary<int, System.Drawing.Image>();

        /// <summary>
        /// 发货的状态列表
        /// </summary>
        private List<SendItemStateEntity> listSendState = new List<SendItemStateEntity>();

        /// <summary>
        /// Because it is static, this lock is shared by every instance of the service, not only by
        /// the workers of one batch.
        /// </summary>
        private static readonly object _lockobj = new object();

        /// <summary>
        /// 已发货订单列表
        /// </summary>
        private List<ShippedOrderEntity> shipOrderList = new List<ShippedOrderEntity>();

        /// <summary>
        /// _orderListService is passed to each ELMDDApiService that is created for a shipment.
        /// </summary>
        public BatchSendItemService(IBatchSendItemDao dao, IBatchEditPrintInfoDao editPrintInfoDao, IOrderListService orderListService, IChooseDiffPeopleService chooseDiffPeopleService)
        {
            _dao = dao;
            _editPrintInfoDao = editPrintInfoDao;
            _orderListService = orderListService;
            _chooseDiffPeopleService = chooseDiffPeopleService;
        }

        /// <summary>
        /// Returns null rather than an empty list when the id list is null or empty, so callers
        /// must check for null before iterating.
        /// </summary>
        public IList<Bill_order> GetNeedSendItemOrderList(IList<int> listOrderId)
        {
            if (listOrderId == null || listOrderId.Count == 0)
            {
                return null;
            }
            else
            {
                return _dao.GetBillOrder(listOrderId); ;
            }
        }

        /// <summary>
        /// Passes the orders straight to the DAO without any checks.
        /// </summary>
        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            this._dao.UpdateBillOrder(billOrders);
        }

        /// <summary>
        /// Resets the counters, the shipped list and the state list, then runs the batch on a
        /// background thread. The shop cache is kept between runs.
        /// </summary>
        public void SendItem(IList<Bill_order> listOrder)
        {
            _totalCount = 0;
            _successCount = 0;
            _curIndex = 0;
            _failCount = 0;
            listSendState = new List<SendItemStateEntity>();

            // A null list throws here, before any thread starts. An empty list starts SendThread
            // but no worker, so neither event fires.
            _totalCount = listOrder.Count;
            _inExc = true;
            shipOrderList = new List<ShippedOrderEntity>();

            // A background thread does not keep the process alive. SendItem returns at once, and
            // results arrive only through the events.
            Thread thread = new Thread(SendThread);
            thread.IsBackground = true;
            thread.Start(listOrder);
        }

        /// <summary>
        /// Coordinator that runs on the background thread: it splits the orders, starts the
        /// workers, waits for them and then uploads the shipped entries.
        /// </summary>
        private void SendThread(object billOrder)
        {
            try
            {
                // A fresh handle list is made for each run and is owned by this coordinator
                // thread.
                _waits = new List<EventWaitHandle>();
                IList<Bill_order> listOrder = billOrder as IList<Bill_order>;
                IList<Bill_order> listOrder1 = new List<Bill_order>();
                IList<Bill_order> listOrder2 = new List<Bill_order>();
                IList<Bill_order> listOrder3 = new List<Bill_order>();
                IList<Bill_order> listOrder4 = new List<Bill_order>();
                IList<Bill_order> listOrder5 = new List<Bill_order>();
                // Round-robin split where index i goes to group i % 5. For 7 orders the groups get
                // indices {0,5}, {1,6}, {2}, {3} and {4}; for 3 orders only the first three groups
                // are filled.
                for (int i = 0; i < listOrder.Count; i++)
                {
                    if (i % 5 == 0)
                    {
                        listOrder1.Add(listOrder[i]);
                    }
                    else if (i % 5 == 1)
                    {
                        listOrder2.Add(listOrder[i]);
                    }
                    else if (i % 5 == 2)
                    {
                        listOrder3.Add(listOrder[i]);
                    }
                    else if (i % 5 == 3)
                    {
                        listOrder4.Add(listOrder[i]);
                    }
                    else
                    {
                        listOrder5.Add(listOrder[i]);
                    }
                }
                // Each non-empty group gets its own ManualResetEvent, added to _waits before its
                // worker starts so the wait below always includes it. The worker receives a
                // one-entry dictionary that pairs the event with its orders.
                if (listOrder1.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Bill_order>> dic = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                    ManualResetEvent instMColummns = new ManualResetEvent(false);
                    _waits.Add(instMColummns);
                    dic.Add(instMColummns, listOrder1);
                    Thread thread1 = new Thread(StartSend);
                    thread1.IsBackground = true;
                    thread1.Start(dic);
                }
                if (listOrder2.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Bill_order>> dic = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                    ManualResetEvent instMColummns = new ManualResetEvent(false);
                    _waits.Add(instMColummns);
                    dic.Add(instMColummns, listOrder2);
                    Thread thread1 = new Thread(StartSend);
                    thread1.IsBackground = true;
                    thread1.Start(dic);
                }
                if (listOrder3.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Bill_order>> dic = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                    ManualResetEvent instMColummns = new ManualResetEvent(false);
                    _waits.Add(instMColummns);
                    dic.Add(instMColummns, listOrder3);
                    Thread thread1 = new Thread(StartSend);
                    thread1.IsBackground = true;
                    thread1.Start(dic);
                }
                if (listOrder4.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Bill_order>> dic = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                    ManualResetEvent instMColummns = new ManualResetEvent(false);
                    _waits.Add(instMColummns);
                    dic.Add(instMColummns, listOrder4);
                    Thread thread1 = new Thread(StartSend);
                    thread1.IsBackground = true;
                    thread1.Start(dic);
                }
                if (listOrder5.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Bill_order>> dic = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                    ManualResetEvent instMColummns = new ManualResetEvent(false);
                    _waits.Add(instMColummns);
                    dic.Add(instMColummns, listOrder5);
                    Thread thread1 = new Thread(StartSend);
                    thread1.IsBackground = true;
                    thread1.Start(dic);

                }
                // The upload runs only after every worker has set its event, so shipOrderList is
                // complete and no longer being written.
                if (_waits.Count > 0)
                {
                    WaitAllThreadListClose(_waits);
                    if (shipOrderList.Count > 0)
                    {
                        // Uploads in blocks of 100: 250 shipped entries become uploads of 100, 100
                        // and 50.
                        foreach (var item in GetBlockList<ShippedOrderEntity>(shipOrderList, 100))
                        {
                            UploadShipOrderList(item);
                        }
                    }
                }
                 
            }
            catch (Exception ex)
            {
                // Catches failures of the split, the wait or the upload on this thread. Exceptions
                // inside StartSend happen on the workers' own threads and never reach this
                // handler.
                Renrafen.CommonUtil.Log.WriteLog(ex.Message);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.Abort();
            }
            
        }

        /// <summary>
        /// Worker body that ships its orders one after another. It sets the group's event both at
        /// the normal end and on the early return for Stop, because SendThread waits for every
        /// event.
        /// </summary>
        private void StartSend(Object billOrder)
        {
            Dictionary<EventWaitHandle, IList<Bill_order>> dic = billOrder as Dictionary<EventWaitHandle, IList<Bill_order>>;

            foreach (var item in dic)
            {
                IList<Bill_order> listOrder = item.Value;


                Renrafen.ToolBox.DbEntity.Sys_shop shop = null;
                SendItemStateEntity sendEntity = null;
                foreach (Bill_order bill_Order in listOrder)
                {
                    // A null order counts as a failure and advances the index, but it adds no
                    // state entry and fires no progress event.
                    if (bill_Order == null)
                    {
                        //记录状态
                        lock (_lockobj)
                        {
                            _failCount++;
                            _curIndex++;
                        }

                        continue;
                    }

                    // Stop is only noticed between orders. The worker reports the state list
                    // gathered so far as finished, signals its event and exits. Each worker that
                    // sees the cleared flag fires the finished event on its own.
                    if (!_inExc)
                    {
                        FireUpdateFinishedSafe(listSendState);
                        item.Key.Set();
                        return;
                    }
                    // Success starts as true and is cleared by any later failure; Errors is filled
                    // in under the lock further down.
                    sendEntity = new SendItemStateEntity();
                    sendEntity.orderId = bill_Order.Id;
                    sendEntity.Success = true;
                    // The cache is read without the lock; on a miss the shop is fetched from
                    // ToolServer.ShopData.
                    if (dicIdAndShop.ContainsKey(bill_Order.Shopid))
                    {
                        shop = dicIdAndShop[bill_Order.Shopid];
                    }
                    else
                    {
                        shop = ToolServer.ShopData.GetShopById(bill_Order.Shopid);
                    }


                    // This failure path updates the counters and the shared state list under
                    // _lockobj, like the null and normal paths.
                    if (shop == null)
                    {
                        //记录状态
                        Renrafen.CommonUtil.Log.WriteLog("获取用户失败(shopId=" + bill_Order.Shopid + ")");
                        sendEntity.Success = false;
                        sendEntity.Errors = "获取网店数据失败";
                        lock (_lockobj)
                        {
                            _failCount++;
                            _curIndex++;
                            listSendState.Add(sendEntity);
                            FireProgressChangedSafe();
                        }

                        continue;
                    }
                    lock (_lockobj)
                    {
                        // Checked again under the lock because another worker may have cached the
                        // same shop since the lookup above, and Dictionary.Add throws on a
                        // duplicate key.
                        if (!dicIdAndShop.ContainsKey(bill_Order.Shopid))
                        {
                            dicIdAndShop.Add(bill_Order.Shopid, shop);
                        }
                    }
                    string success = string.Empty;
                    try
                    {
                        // DealItem returns an error text: empty means the order shipped, anything
                        // else is the reason it failed. A new ELMDDApiService is built for each
                        // order.
                        success = new ELMDDApiService(_orderListService).DealItem(shop, bill_Order);
                    }
                    catch (Exception ex)
                    {
                        // An exception is turned into a failure text, so the code below handles it
                        // like any other refusal.
                        success = "发货失败!订单编号:" + bill_Order.Ordercode;
                        Renrafen.CommonUtil.Log.WriteLog(ex.Message + success);
                    }
                    if (success.Length > 0)
                    {
                        sendEntity.Success = false;
                    }
                    else
                    {
                        // State 2 is written only after the platform has accepted the shipment;
                        // the delivery and modify times both come from
                        // ToolServer.Taobao.TaobaoTime.
                        bill_Order.State = 2;
                        bill_Order.Modifytime = ToolServer.Taobao.TaobaoTime;
                        bill_Order.Deliverytime = ToolServer.Taobao.TaobaoTime;
                        try
                        {
                            _dao.UpdateOrder(bill_Order);
                        }
                        catch (Exception ex)
                        {
                            // If the database write fails, success takes the exception message.
                            // That keeps the order out of shipOrderList and counts it as failed.
                            Renrafen.CommonUtil.Log.WriteLog("发货异常(orderId=" + bill_Order.Id + ")：" + ex.Message);
                            sendEntity.Success = false;
                            success = ex.Message;
                        }
                    }
                    // Every shared write for this order happens in one locked block, so the
                    // counters, _curIndex and listSendState agree with each progress report. The
                    // progress event is also fired while the lock is held.
                    lock (_lockobj)
                    {
                        // Only orders that were both shipped and saved reach the upload list,
                        // identified by the shop's Username and the order code.
                        if (success == "")
                        {
                            shipOrderList.Add(new ShippedOrderEntity
                            {
                                ShopId = shop.Username,
                                OrderId = bill_Order.Ordercode,
                                ExpressId = bill_Order.Logisticscompanyid,
                                ExpressName = bill_Order.Logisticscompany,
                                ExpressNo = bill_Order.Logisticsno
                            });
                        }
                        // Errors holds the failure text, or an empty string on success.
                        sendEntity.Errors = success;
                        if (sendEntity.Success)
                        {
                            _successCount++;
                        }
                        else
                        {
                            _failCount++;
                        }
                        _curIndex++;
                        listSendState.Add(sendEntity);
                        FireProgressChangedSafe();

                    }
                }

                item.Key.Set();
            }
        }
        /// <summary>
        /// WaitHandle.WaitAll takes at most 64 handles, so longer lists are split into groups of 64
        /// that are waited on one after another. For 130 handles, num1 is 2, the groups cover
        /// indices 0..63 and 64..127, and temp is 2 for a last group of indices 128 and 129.
        /// SendThread passes at most five handles, which takes the single WaitAll branch.
        /// </summary>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            Dictionary<int, List<EventWaitHandle>> dic = new Dictionary<int, List<EventWaitHandle>>();
            if (waits.Count / 64 > 0)
            {
                int num1 = waits.Count / 64;
                int temp = 0;
                for (int i = 0; i < num1; i++)
                {
                    List<EventWaitHandle> list = new List<EventWaitHandle>();
                    int index1 = 0;
                    for (int j = i * 64; j < (i + 1) * 64; j++)
                    {
                        list.Add(waits[j]);
                        index1++;
                    }
                    dic.Add(i, list);
                }
                if (waits.Count % 64 > 0)
                {
                    temp = waits.Count - (num1 * 64);
                }
                if (temp > 0)
                {
                    List<EventWaitHandle> list = new List<EventWaitHandle>();
                    int index1 = 0;
                    for (int j = 0; j < temp; j++)
                    {
                        list.Add(waits[num1 * 64 + j]);
                        index1++;
                    }
                    dic.Add(num1 + 1, list);
                }

                foreach (var item in dic)
                {
                    if (item.Value.Count > 0)
                    {
                        WaitHandle[] handles0 = item.Value.ToArray();
                        WaitHandle.WaitAll(handles0);
                    }
                }
            }
            else
            {
                WaitHandle[] handles0 = waits.ToArray();
                WaitHandle.WaitAll(handles0);
            }
        }
        /// <summary>
        /// Only clears the flag. Orders already inside DealItem or the database write finish first;
        /// orders not yet started are neither counted nor reported.
        /// </summary>
        public void Stop()
        {
            _inExc = false;
        }

        public event SendItemProgressChanged SendItemProgressChanged;
        public event SendItemFinished SendItemFinished;
        /// <summary>
        /// Builds the status text from the shared counters. For 10 orders with 6 shipped, 1 failed
        /// and _curIndex at 7, it reports 3 remaining. When _curIndex reaches _totalCount, the same
        /// call fires the finished event with the full state list.
        /// </summary>
        private void SendProgressChanged()
        {
            if (SendItemProgressChanged != null)
            {


                SendItemProgressChanged((int)_curIndex, "共 " + _totalCount + " 条订单待发货,成功发货"+_successCount+"条,失败"+_failCount+"条，剩余 " + (_totalCount - _curIndex) + "条!");
            }
            if (_curIndex >= _totalCount)//如果发送完成则发送完成信号
            {
                FireUpdateFinishedSafe(listSendState);
            }
        }
        private delegate void SendItemProgressChangedDel();
        /// <summary>
        /// Calls SendProgressChanged through ToolServer.InvokeLabel.Invoke when InvokeRequired is
        /// true, so handlers run on that object's thread; otherwise it calls it directly.
        /// </summary>
        private void FireProgressChangedSafe()
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                SendItemProgressChangedDel method = new SendItemProgressChangedDel(this.SendProgressChanged);
                ToolServer.InvokeLabel.Invoke(method);
            }
            else
            {
                SendProgressChanged();
            }

        }

        private delegate void SendItemFinishedDel(List<SendItemStateEntity> listSendState);
        /// <summary>
        /// Uses the same marshalling as FireProgressChangedSafe and passes the state list as the
        /// delegate's only argument.
        /// </summary>
        private void FireUpdateFinishedSafe(List<SendItemStateEntity> listSendState)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                SendItemFinishedDel method = new SendItemFinishedDel(this.SendFinished);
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
            {
                SendItemFinished(listSendState);
            }
        }

        public System.Drawing.Image GetSysImage(int sysId)
        {
            return Renrafen.ToolBox.Tool.ToolServer.GetSysImg(sysId);
        }

        public Renrafen.ToolBox.DbEntity.Sys_shop GetShopById(int shopId)
        {
            return Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(shopId);
        }

        /// <summary>
        /// Maps five known OrderStateEnum values to their text through OrderStateGetter; any other
        /// state returns an empty string.
        /// </summary>
        public string GetOrderState(int state)
        {
            if (state == (int)OrderStateEnum.CANT_USE_ELM_AUTO_SEND)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.CANT_USE_ELM_AUTO_SEND);
            }
            else if (state == (int)OrderStateEnum.NOT_USE_ELM_AUTO_SEND)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.NOT_USE_ELM_AUTO_SEND);
            }
            else if (state == (int)OrderStateEnum.USE_ELM_AUTO_SEND)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.USE_ELM_AUTO_SEND);
            }
            else if (state == (int)OrderStateEnum.CAN_NOT_QUERY)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.CAN_NOT_QUERY);
            }
            else if (state == (int)OrderStateEnum.INTERFACE_COULDNOT_SEND)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.INTERFACE_COULDNOT_SEND);
            }
            return "";

        }

        /// <summary>
        /// Before the list is returned, the states in it are refreshed in place from the platform.
        /// </summary>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            //根据物流单号查询相应的订单
            IList<Bill_order> list = _dao.GetOrderByLogisticNo(logisticNo);
            // 得到订单状态
            GetOrderStatus(list);

            return list;
        }

        /// <summary>
        /// 获取订单的状态
        /// </summary>
        /// <param name="orderList"></param>
        private void GetOrderStatus(IList<Bill_order> orderList)
        {
            #region 获取订单的发货状态
            // 然后判断是否可以自动发货
            // 先对已匹配物流公司的订单进行分类
            Dictionary<int, IList<Bill_order>> dicShopOrderList = new Dictionary<int, IList<Bill_order>>();
            if (orderList != null && orderList.Count > 0)
            {

                foreach (Bill_order order in orderList)
                {
                    // Only orders whose stored state is USE_ELM_AUTO_SEND are queried; all others
                    // keep their state. They are grouped by shop because the status call takes the
                    // shop id.
                    if (order.State == (int)OrderStateEnum.USE_ELM_AUTO_SEND)//如果状态显示已匹配物流公司，则表示可以发货
                    {
                        if (dicShopOrderList.ContainsKey(order.Shopid))
                        {
                            dicShopOrderList[order.Shopid].Add(order);
                        }
                        else
                        {
                            dicShopOrderList.Add(order.Shopid, new List<Bill_order>() { order });
                        }
                    }
                }
                // 对可能可以发货的订单列表
                if (dicShopOrderList != null && dicShopOrderList.Count > 0)//如果大于0才进行查询操作
                {
                    foreach (int shopId in dicShopOrderList.Keys)
                    {
                        if (dicShopOrderList[shopId] != null && dicShopOrderList[shopId].Count > 0)
                        {
                            foreach (Bill_order orders in dicShopOrderList[shopId])
                            {
                                #region 发请求进行检查查询订单是否已经发送
                                ELMSDK.Request.OrderStatusGetRequest request = new ELMSDK.Request.OrderStatusGetRequest();
                                request.OrderId = orders.Ordercode;
                                // Sends one remote request per order. A null response or a nonzero
                                // ErrNo is only logged and leaves that order's state as it was.
                                ELMSDK.Response.OrderStatusGetResponse response = Renrafen.ToolBox.Tool.ToolServer.ELM.Order.OrderStatusGet(shopId, request);
                                if (response != null)
                                {
                                    if (response.Body.ErrNo == 0 && response.Body.Data != null)
                                    {
                                        int state = 0;
                                        // Platform status codes map to local states, for example 7
                                        // becomes 1 and 15 becomes 5. Codes 2, 3, 4, 6 and any
                                        // unlisted code leave state at its initial 0, which is
                                        // still written below.
                                        switch (response.Body.Data.Status)
                                        {
                                            case 1:
                                                state = 0;
                                                break;//待接单
                                            case 5:
                                            case 7:
                                                state = 1;
                                                break;//已匹配物流公司
                                            case 8:
                                                state = 2;
                                                break;//取消待取件
                                            case 9:
                                                state = 3;
                                                break;//已取件
                                            case 10:
                                                state = 4;
                                                break;//订单已取消
                                            case 15:
                                                state = 5;
                                                break;//物流公司不支持代发
                                            case 2:
                                            case 3://不需要处理
                                            case 4://不需要处理
                                            case 6:
                                                break;
                                        }
                                        // Sets State on the first order in orderList with the same
                                        // Ordercode; the ToList result is used only for the
                                        // search.
                                        orderList.ToList().Find(p => p.Ordercode == orders.Ordercode).State = state;
                                    }
                                    else
                                    {
                                        Renrafen.CommonUtil.Log.WriteLog("获取订单状态出错，response.message:" + response.Body.Error);
                                    }
                                }
                                else
                                {
                                    Renrafen.CommonUtil.Log.WriteLog("获取订单状态出错");
                                }
                                #endregion
                            }

                        }
                    }
                }
            }

            #endregion
        }

        /// <summary>
        /// Ships a single order synchronously and shares the shop cache with batch runs. It returns
        /// an empty string on success or an error text otherwise, and it neither touches the batch
        /// counters nor fires events.
        /// </summary>
        public string ScanCodeSendItem(Bill_order order)
        {
            try
            {
                string success = string.Empty;
                Renrafen.ToolBox.DbEntity.Sys_shop shop = null;
                if (dicIdAndShop.ContainsKey(order.Shopid))
                {
                    shop = dicIdAndShop[order.Shopid];
                }
                else
                {
                    shop = ToolServer.ShopData.GetShopById(order.Shopid);
                }
                // A missing shop becomes an error text, so the success block below is skipped and
                // shop is never dereferenced there.
                if (shop == null)
                {
                    //记录状态
                    Renrafen.CommonUtil.Log.WriteLog("获取用户失败(shopId=" + order.Shopid + ")");
                    success = "获取网店数据失败";
                }
                else
                {
                    lock (_lockobj)
                    {
                        if (!dicIdAndShop.ContainsKey(order.Shopid))
                        {
                            dicIdAndShop.Add(order.Shopid, shop);
                        }
                    }
                    try
                    {
                        success = new ELMDDApiService(_orderListService).DealItem(shop, order);
                    }
                    catch (Exception ex)
                    {
                        success = "发货失败!订单编号:" + order.Ordercode;
                        Renrafen.CommonUtil.Log.WriteLog(ex.Message + "，" + success);
                    }
                }

                // On success the order is saved and then uploaded at once as a one-entry list,
                // instead of waiting to be part of a batch upload.
                if (string.IsNullOrEmpty(success))
                {
                    order.State = 2;
                    order.Modifytime = ToolServer.Taobao.TaobaoTime;
                    order.Deliverytime = ToolServer.Taobao.TaobaoTime;
                    _dao.UpdateOrder(order);

                    ShippedOrderEntity shipItem = new ShippedOrderEntity
                    {
                        ShopId = shop.Username,
                        OrderId = order.Ordercode,
                        ExpressId = order.Logisticscompanyid,
                        ExpressName = order.Logisticscompany,
                        ExpressNo = order.Logisticsno
                    };

                    UploadShipOrderList(new List<ShippedOrderEntity>() { shipItem });
                }
                return success;


            }
            catch (Exception ex)
            {
                // Any exception, including one from UpdateOrder or the upload, is returned as text
                // holding the full exception string.
                Renrafen.CommonUtil.Log.WriteLog("订单：" + order.Ordercode + "发货失败,原因：" + ex);
                return "订单：" + order.Ordercode + "发货失败,原因：" + ex;
            }
        }

        /// <summary>
        /// Posts a form holding the password from GetSszgpassword, the fixed type
        /// AddOrUpdateExpressList and the entries serialized to JSON; the result of DoPost is not
        /// read.
        /// </summary>
        public void UploadShipOrderList(IList<ShippedOrderEntity> shipEntity)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            string password = Jalrero.OrderCommon.Common.GetResponse.GetSszgpassword();
            dic.Add("renrafenPassword", password);
            dic.Add("type", "AddOrUpdateExpressList");
            dic.Add("info", Newtonsoft.Json.JsonConvert.SerializeObject(shipEntity));

            Jalrero.OrderCommon.Common.GetResponse.DoPost(SdkSupport.MarketUrl.Of("eleme", "https://api.orderprint.example/api/ELMExpressInfoHandler.ashx"), dic);
        }
        
        /// <summary>
        /// Block sizes below 20 are raised to 20. If the whole list fits in one block, the original
        /// list itself is returned as the only block, and an empty list gives one empty block.
        /// </summary>
        private IList<IList<T>> GetBlockList<T>(IList<T> list, int blockSize)
        {
            blockSize = blockSize < 20 ? 20 : blockSize;

            if (blockSize >= list.Count)
            {
                return new List<IList<T>>() { list };
            }

            IList<IList<T>> blocks = new List<IList<T>>();
            List<T> items = new List<T>();
            for (int i = 0; i < list.Count; i++)
            {
                items.Add(list[i]);
                // A block is closed every blockSize items. With blockSize 20 and 45 items, blocks
                // end at i = 19 and 39, and the last-index check adds the remaining 5 at i = 44.
                if ((i + 1) % blockSize == 0 && i > 0 && items.Count > 0)
                {
                    blocks.Add(items);
                    items = new List<T>();
                }
                if (i == list.Count - 1 && items.Count > 0)
                    blocks.Add(items);
            }

            return blocks;
        }

    }

    /// <summary>
    /// Plain holder for a list of orders, an AppraiseLevelEnum level and a text content.
    /// </summary>
    public class TradeRateEntity
    {
        public IList<Bill_order> listOrder { get; set; }
        public AppraiseLevelEnum level { get; set; }
        public string content { get; set; }
    }

}
