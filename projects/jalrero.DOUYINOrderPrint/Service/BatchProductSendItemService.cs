/*
 * Sends shipment for a batch of order products on background threads, then updates the parent
 * orders' states. SendItem resets the shared counters and result list and starts Send on a
 * background thread. Send splits the products by shop and by how they share logistics codes into
 * two nested maps, gives each map its own worker thread and ManualResetEvent, waits for both, and
 * then rewrites bill_order states from the collected results. Workers append one
 * SendItemStateEntity per product and update the counters under the static _lock, raising progress
 * on the UI thread through ToolServer.InvokeLabel. The remaining public members forward to
 * ToolServer or the batch-send DAO.
 */
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IDao;
using jalrero.DOUYINOrderPrint.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Drawing;

namespace jalrero.DOUYINOrderPrint.Service
{
    /// <summary>
    /// Per-run state lives in instance fields that SendItem resets at the start of each run; the
    /// two worker threads share it under _lock.
    /// </summary>
    public class BatchProductSendItemService : IBatchProductSendItemService, IServiceBase
    {
        private Dictionary<int, Sys_shop> dicIdAndShop = new Dictionary<int, Sys_shop>();
        private Dictionary<int, Image> dicSysIdAndImageUrl = new Dictionary<int, Image>();
        /// <summary>
        /// Number of products handled so far, whether they succeeded or failed; compared with
        /// _totalCount to compute the remaining count and to decide when the finished event fires.
        /// </summary>
        private int _curIndex;
        /// <summary>
        /// SendItem sets this to true; workers check it before each group and, if it is false,
        /// raise the finished event with the states collected so far and return.
        /// </summary>
        private bool _inExc;
        private int _totalCount;
        private int _successCount;
        private int _failCount;
        /// <summary>
        /// One entry per handled product, appended by both workers under _lock; it is passed to
        /// finished handlers and to ChangeOrderState.
        /// </summary>
        private List<SendItemStateEntity> listSendState = new List<SendItemStateEntity>();
        /// <summary>
        /// Static, so every instance of this service shares one lock for the counters and
        /// listSendState.
        /// </summary>
        private static readonly object _lock = new object();
        private IBatchSendItemDao _dao;
        private IBatchEditPrintInfoDao _editPrintInfoDao;
        private IOrderListService _orderListService;
        private IChooseDiffPeopleService _chooseDiffPeopleService;
        /// <summary>
        /// One event per worker thread; Send blocks on all of them before updating order states.
        /// </summary>
        private List<EventWaitHandle> _waits;
        /// <summary>
        /// Both events are raised through ToolServer.InvokeLabel, on its thread whenever an invoke
        /// is required.
        /// </summary>
        public event SendItemProgressChanged SendItemProgressChanged;
        public event SendItemFinished SendItemFinished;

        public BatchProductSendItemService(
            IBatchSendItemDao dao, 
            IBatchEditPrintInfoDao editPrintInfoDao, 
            IOrderListService orderListService, 
            IChooseDiffPeopleService chooseDiffPeopleService
            )
        {
            this._dao = dao;
            this._editPrintInfoDao = editPrintInfoDao;
            this._orderListService = orderListService;
            this._chooseDiffPeopleService = chooseDiffPeopleService;
        }

        /// <summary>
        /// Returns at once; results arrive only through the two events. The total comes from
        /// listOrder.Count, so a null list throws here, while an empty list makes Send return
        /// without raising any event.
        /// </summary>
        public void SendItem(IList<Bill_orderProduct> listOrder)
        {
            this._totalCount = 0;
            this._successCount = 0;
            this._curIndex = 0;
            this._failCount = 0;
            this._totalCount = listOrder.Count;
            this._inExc = true;
            this._waits = new List<EventWaitHandle>();
            listSendState = new List<SendItemStateEntity>();
            // A background thread does not keep the process alive if the application exits
            // mid-batch.
            Thread thread = new Thread(new ParameterizedThreadStart(this.Send));
            thread.IsBackground = true;
            thread.Start(listOrder);
        }

        private void Send(object billOrder)
        {
            IList<Bill_orderProduct> listOrder = billOrder as IList<Bill_orderProduct>;
            // Nothing to send: no events are raised and no order is updated.
            if (listOrder == null || listOrder.Count < 1) return;

            #region 分离订单商品

            Dictionary<int, Dictionary<string, List<Bill_orderProduct>>> MultiPack = new Dictionary<int, Dictionary<string, List<Bill_orderProduct>>>(); //多个物流编码的订单
            Dictionary<int, Dictionary<string, List<Bill_orderProduct>>> SinglePack = new Dictionary<int, Dictionary<string, List<Bill_orderProduct>>>();//一个物流编码的订单
            // After this call MultiPack holds, per shop, groups keyed by Ordercode of products
            // whose logistics code is used by only one order; SinglePack holds, per shop, groups
            // keyed by logistics_code of products whose logistics code spans several orders.
            this.SelectorderProduct(listOrder, ref MultiPack, ref SinglePack);
            #endregion

            // ParameterizedThreadStart passes a single object, so each worker receives its event
            // and its map together in a one-entry dictionary and sets the event once the map is
            // done.
            Dictionary<EventWaitHandle, Dictionary<int, Dictionary<string, List<Bill_orderProduct>>>> odict = new Dictionary<EventWaitHandle, Dictionary<int, Dictionary<string, List<Bill_orderProduct>>>>();

            ManualResetEvent manualEvent = new ManualResetEvent(false);
            this._waits.Add(manualEvent);
            odict.Add(manualEvent, MultiPack);

            // The MultiPack map goes to StartMultiPackSend, which sends each order-code group
            // through ChildItem.
            Thread thread = new Thread(new ParameterizedThreadStart(this.StartMultiPackSend));
            thread.IsBackground = true;
            thread.Start(odict);

            Dictionary<EventWaitHandle, Dictionary<int, Dictionary<string, List<Bill_orderProduct>>>> odict1 = new Dictionary<EventWaitHandle, Dictionary<int, Dictionary<string, List<Bill_orderProduct>>>>();

            ManualResetEvent manualEvent1 = new ManualResetEvent(false);
            this._waits.Add(manualEvent1);
            odict1.Add(manualEvent1, SinglePack);

            // The SinglePack map goes to StarSinglePackSend, which sends each logistics-code group
            // through ChildAddSinglePack.
            Thread thread1 = new Thread(new ParameterizedThreadStart(this.StarSinglePackSend));
            thread1.IsBackground = true;
            thread1.Start(odict1);

            // Blocks until both workers have set their events. A thread created with new Thread is
            // MTA unless set otherwise, which WaitHandle.WaitAll requires for more than one
            // handle.
            this.WaitAllThreadListClose(_waits);

            // Runs ChangeOrderState with the original product list and the shared listSendState,
            // which by now holds the entries written by both workers.
            ExcuteUseProgessBar.Excute("更新主订单状态", new ExcuteDelegate(ChangeOrderState), listOrder, listSendState);
        }

        /// <summary>
        ///合版发货
        /// </summary>
        /// <param name="obj"></param>
        private void StartMultiPackSend(object obj)
        {

            Dictionary<EventWaitHandle, Dictionary<int, Dictionary<string, List<Bill_orderProduct>>>> odict = obj as Dictionary<EventWaitHandle, Dictionary<int, Dictionary<string, List<Bill_orderProduct>>>>;
            foreach (KeyValuePair<EventWaitHandle, Dictionary<int, Dictionary<string, List<Bill_orderProduct>>>> kvo in odict)
            {
                foreach (KeyValuePair<int, Dictionary<string, List<Bill_orderProduct>>> kv in kvo.Value)
                {
                    // Looked up once per shop id and reused for every group of that shop.
                    Sys_shop shop = ToolServer.ShopData.GetShopById(kv.Key);
                    foreach (KeyValuePair<string, List<Bill_orderProduct>> kv1 in kv.Value)
                    {
                        List<Bill_orderProduct> lsit = kv1.Value;
                        string ordercode = kv1.Key;
                        // Checked before each group, so a stop takes effect between API calls
                        // rather than during one.
                        if (!this._inExc)
                        {
                            this.FireUpdateFinishedSafe(this.listSendState);
                            return;
                        }
                        // Without shop data every product of the group is recorded as failed with
                        // a fixed error text and counted as handled; continue moves on to the next
                        // group and leaves the lock.
                        if (shop == null)
                        {
                            lock (_lock)
                            {
                                foreach (Bill_orderProduct op in lsit)
                                {
                                    SendItemStateEntity se = new SendItemStateEntity();
                                    se.Success = false;
                                    se.orderId = op.Id;
                                    se.Errors = "获取网店数据失败";
                                    listSendState.Add(se);
                                }
                                Open.Paipai.Util.Log.WriteLog("获取网店失败(shopId=" + kv.Key.ToString() + ")");
                                _failCount += lsit.Count;
                                _curIndex += lsit.Count;
                                FireProgressChangedSafe();
                                continue;
                            }
                        }
                        string result = string.Empty;
                        try
                        {
                            // A new API service is made per group. An empty result string counts
                            // as success; any other text is treated as the error message for every
                            // product of the group.
                            BRINERENApiService service = new BRINERENApiService(this._orderListService);
                            result = service.ChildItem(shop, kv1.Key, kv1.Value);
                        }
                        catch (Exception ex)
                        {
                            result = "部分发货失败!订单编号:" + ordercode;
                            Open.Paipai.Util.Log.WriteLog(ex.Message + result);
                        }
                        // Counters and states change together under the lock, and the progress
                        // event is raised before the lock is released, so the message sees a
                        // consistent snapshot.
                        lock (_lock)
                        {
                            bool issuccess = true;
                            // Example: a group of 3 products whose result is "x" adds 3 to
                            // _failCount and three entries with Success false and Errors "x".
                            if (result.Length > 0)
                            {
                                this._failCount += lsit.Count;
                                issuccess = false;
                            }
                            else
                            {
                                issuccess = true;
                                this._successCount += lsit.Count;
                            }

                            foreach (Bill_orderProduct op in lsit)
                            {

                                SendItemStateEntity se = new SendItemStateEntity();
                                se.orderId = op.Id;
                                se.Success = issuccess;
                                se.Errors = result;
                                listSendState.Add(se);
                            }

                            // Progress counts products, not groups: groups of 2 and 3 move
                            // _curIndex from 0 to 2 to 5.
                            _curIndex += lsit.Count;
                            FireProgressChangedSafe();
                        }
                    }
                }
                // Set only after every shop in the map is done, which releases one of the handles
                // Send waits on.
                kvo.Key.Set();
            }

        }
        /// <summary>
        /// 单版合版
        /// </summary>
        /// <param name="obj"></param>
        private void StarSinglePackSend(object obj)
        {

            Dictionary<EventWaitHandle, Dictionary<int, Dictionary<string, List<Bill_orderProduct>>>> odict = obj as Dictionary<EventWaitHandle, Dictionary<int, Dictionary<string, List<Bill_orderProduct>>>>;
            foreach (KeyValuePair<EventWaitHandle, Dictionary<int, Dictionary<string, List<Bill_orderProduct>>>> kvo in odict)
            {
                foreach (KeyValuePair<int, Dictionary<string, List<Bill_orderProduct>>> kv in kvo.Value)
                {
                    // Same flow as StartMultiPackSend; only the API call and the failure text
                    // differ.
                    Sys_shop shop = ToolServer.ShopData.GetShopById(kv.Key);
                    foreach (KeyValuePair<string, List<Bill_orderProduct>> kv1 in kv.Value)
                    {
                        List<Bill_orderProduct> lsit = kv1.Value;
                        // In this map the key is the logistics code, so this variable holds a
                        // logistics code despite its name.
                        string ordercode = kv1.Key;
                        if (!this._inExc)
                        {
                            this.FireUpdateFinishedSafe(this.listSendState);
                            return;
                        }
                        if (shop == null)
                        {
                            lock (_lock)
                            {
                                foreach (Bill_orderProduct op in lsit)
                                {
                                    SendItemStateEntity se = new SendItemStateEntity();
                                    se.orderId = op.Id;
                                    se.Success = false;
                                    se.Errors = "获取网店数据失败";
                                    listSendState.Add(se);
                                }
                                Open.Paipai.Util.Log.WriteLog("获取网店失败(shopId=" + kv.Key.ToString() + ")");
                                this._failCount += lsit.Count;
                                _curIndex += lsit.Count;
                                FireProgressChangedSafe();
                                continue;
                            }
                        }
                        string result = string.Empty;
                        try
                        {
                            BRINERENApiService service = new BRINERENApiService(this._orderListService);
                            // ChildAddSinglePack sends all products sharing one logistics code
                            // across several orders as one shipment.
                            result = service.ChildAddSinglePack(shop, kv1.Key, kv1.Value);
                        }
                        catch (Exception ex)
                        {
                            result = "合并发货失败!订单编号:" + ordercode;
                            Open.Paipai.Util.Log.WriteLog(ex.Message + result);
                        }
                        //更新发货状态
                        lock (_lock)
                        {
                            bool issuccess = true;
                            if (result.Length > 0)
                            {                          
                                issuccess = false;
                                this._failCount += lsit.Count;
                            }
                            else
                            {
                                issuccess = true;
                                this._successCount += lsit.Count;
                            }

                            foreach (Bill_orderProduct op in lsit)
                            {

                                SendItemStateEntity se = new SendItemStateEntity();
                                se.orderId = op.Id;
                                se.Success = issuccess;
                                se.Errors = result;
                                listSendState.Add(se);
                            }

                            _curIndex += lsit.Count;
                            FireProgressChangedSafe();
                        }
                    }
                }
                kvo.Key.Set();
            }

        }


        /// <summary>
        /// 按订单状态分离订单
        /// </summary>
        /// <param name="listOrder"></param>
        /// <param name="MultiPack"></param>
        /// <param name="SinglePack"></param>
        private void SelectorderProduct(IList<Bill_orderProduct> listOrder,
            ref Dictionary<int, Dictionary<string, List<Bill_orderProduct>>> MultiPack,
            ref Dictionary<int, Dictionary<string, List<Bill_orderProduct>>> SinglePack)
        {
            // Both maps are emptied, so only groups built by this call remain.
            MultiPack.Clear();
            SinglePack.Clear();

            //按店铺分开 商品列表
            Dictionary<int, List<Bill_orderProduct>> shopDict = new Dictionary<int, List<Bill_orderProduct>>();
            // First split the products by shop id; each shop is classified separately.
            foreach (Bill_orderProduct op in listOrder)
            {
                if (!shopDict.ContainsKey(op.Shopid))
                {
                    shopDict.Add(op.Shopid, new List<Bill_orderProduct>());
                }
                shopDict[op.Shopid].Add(op);
            }
            foreach (KeyValuePair<int, List<Bill_orderProduct>> kv in shopDict)
            {
                int Shopid = kv.Key;
                List<Bill_orderProduct> lsit = kv.Value;
                List<Bill_orderProduct> MultiPack1 = new List<Bill_orderProduct>();
                List<Bill_orderProduct> SinglePack1 = new List<Bill_orderProduct>();

                Dictionary<string, List<Bill_orderProduct>> dict_logistics_code = new Dictionary<string, List<Bill_orderProduct>>();
                // Group the shop's products by logistics_code. Dictionary rejects null keys, so a
                // null logistics_code throws here.
                foreach (Bill_orderProduct op in lsit)
                {
                    if (!dict_logistics_code.ContainsKey(op.logistics_code))
                    {
                        dict_logistics_code.Add(op.logistics_code, new List<Bill_orderProduct>());
                    }
                    dict_logistics_code[op.logistics_code].Add(op);
                }

                foreach (KeyValuePair<string, List<Bill_orderProduct>> kvo in dict_logistics_code)
                {
                    bool isMul = false;
                    List<string> l = new List<string>();
                    // A code with only one product cannot span orders. Otherwise the scan stops as
                    // soon as a second distinct Ordercode is seen.
                    if (kvo.Value.Count > 1)
                    {
                        foreach (Bill_orderProduct op in kvo.Value)
                        {
                            if (!l.Contains(op.Ordercode))
                            {
                                l.Add(op.Ordercode);
                            }
                            if (l.Count > 1)
                            {
                                isMul = true;
                                break;
                            }
                        }
                        if (isMul)
                        {
                            // Example: A(O1,L1), B(O2,L1), C(O3,L2), D(O3,L2). L1 spans O1 and O2,
                            // so A and B go to MultiPack1; L2 holds only O3, so C and D do not.
                            foreach (Bill_orderProduct op in kvo.Value)
                            {
                                if (!MultiPack1.Contains(op))
                                {
                                    MultiPack1.Add(op);
                                }
                            }
                        }
                    }
                }
                // Every product not taken above goes to SinglePack1. List.Contains uses
                // Bill_orderProduct equality, so a product listed twice is kept once.
                foreach (Bill_orderProduct op in kv.Value)
                {
                    if (!MultiPack1.Contains(op) && !SinglePack1.Contains(op))
                    {
                        SinglePack1.Add(op);
                    }
                }

                // ordercode_dict groups the single-order products by Ordercode; logiccode_dict
                // groups the cross-order products by logistics code.
                Dictionary<string, List<Bill_orderProduct>> ordercode_dict = new Dictionary<string, List<Bill_orderProduct>>();
                Dictionary<string, List<Bill_orderProduct>> logiccode_dict = new Dictionary<string, List<Bill_orderProduct>>();
                foreach (Bill_orderProduct op in SinglePack1)
                {
                    if (!ordercode_dict.ContainsKey(op.Ordercode))
                    {
                        ordercode_dict.Add(op.Ordercode, new List<Bill_orderProduct>());
                    }
                    ordercode_dict[op.Ordercode].Add(op);
                }
                foreach (Bill_orderProduct op in MultiPack1)
                {
                    if (!logiccode_dict.ContainsKey(op.logistics_code))
                    {
                        logiccode_dict.Add(op.logistics_code, new List<Bill_orderProduct>());
                    }
                    logiccode_dict[op.logistics_code].Add(op);
                }
                // For the example above, shop 5 gets MultiPack[5] = {O3:[C,D]} and SinglePack[5] =
                // {L1:[A,B]}. A shop with no group of a kind gets no key in that map.
                if (ordercode_dict.Count > 0)
                {
                    MultiPack.Add(Shopid, ordercode_dict);
                }
                if (logiccode_dict.Count > 0)
                {
                    SinglePack.Add(Shopid, logiccode_dict);
                }
            }
        }
       
        /// <summary>
        ///  等待所有线程完成
        /// </summary>
        /// <param name="waits"></param>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            // WaitHandle.WaitAll accepts at most 64 handles, so longer lists are waited on in
            // chunks of 64, one chunk after another.
            Dictionary<int, List<EventWaitHandle>> dict = new Dictionary<int, List<EventWaitHandle>>();
            // Example: 130 handles gives len 2, chunks 0-63 and 64-127 under keys 0 and 1, and
            // len3 2 for handles 128 and 129 under key 3.
            if (waits.Count / 64 > 0)
            {
                int len = waits.Count / 64;
                int len3 = 0;
                for (int i = 0; i < len; i++)
                {
                    List<EventWaitHandle> lst = new List<EventWaitHandle>();
                    int j = 0;
                    for (int k = i * 64; k < (i + 1) * 64; k++)
                    {
                        lst.Add(waits[k]);
                        j++;
                    }

                    dict.Add(i, lst);
                }
                if (waits.Count % 64 > 0)
                {
                    len3 = waits.Count - len * 64;
                }

                if (len3 > 0)
                {
                    List<EventWaitHandle> lst = new List<EventWaitHandle>();
                    int j = 0;
                    for (int k = 0; k < len3; k++)
                    {
                        lst.Add(waits[len * 64 + k]);
                        j++;
                    }

                    // The key only has to differ from the full-chunk keys 0 to len-1.
                    dict.Add(len + 1, lst);
                }
                foreach (KeyValuePair<int, List<EventWaitHandle>> kv in dict)
                {
                    if (kv.Value.Count > 0)
                    {
                        WaitHandle[] events = kv.Value.ToArray();
                        WaitHandle.WaitAll(events);
                    }
                }
            }
            else
            {
                // Fewer than 64 handles, as with the two worker events from Send, are waited on in
                // one call.
                WaitHandle[] events = waits.ToArray();
                WaitHandle.WaitAll(events);
            }
        }

        /// <summary>
        /// parms holds the product list and the state list in the order Send passes them; the
        /// returned true is the value handed back to ExcuteUseProgessBar.
        /// </summary>
        private object ChangeOrderState(params object[] parms)
        {
            IList<Bill_orderProduct> listOrder = parms[0] as IList<Bill_orderProduct>;

            List<SendItemStateEntity> listsend = parms[1] as List<SendItemStateEntity>;
            List<string> list = new List<string>();
            // One timestamp from ToolServer.Taobao.TaobaoTime is used for both modifytime and
            // deliverytime of every updated order.
            string Datetime = ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd HH:mm:ss");
            Dictionary<int, List<Bill_orderProduct>> dict = new Dictionary<int, List<Bill_orderProduct>>();
            // Products are grouped by their parent Bill_order_id, so each parent order is judged
            // on all of its products in this batch.
            foreach (Bill_orderProduct op in listOrder)
            {
                if (!dict.ContainsKey(op.Bill_order_id))
                {
                    dict.Add(op.Bill_order_id, new List<Bill_orderProduct>());
                }
                dict[op.Bill_order_id].Add(op);
            }

            foreach (KeyValuePair<int, List<Bill_orderProduct>> kv in dict)
            {
                int all = kv.Value.Count;
                int success = 0;
                int fail = 0;
                foreach (Bill_orderProduct op in kv.Value)
                {
                    // The first state entry matching the product's Id decides; a product with no
                    // entry adds to neither count and so keeps its order from full success.
                    foreach (SendItemStateEntity state in listsend)
                    {
                        if (state.orderId == op.Id)
                        {
                            if (state.Success)
                            {
                                success++; break;
                            }
                            else
                            {
                                fail++; break;
                            }
                        }
                    }
                }

                // Example: an order with 3 products, 2 succeeded and 1 failed, gives success 2,
                // which is below 3 and above 0, so it is set to state 101. An order with no
                // success is not updated.
                if (success == all)
                {
                    list.Add("update bill_order set state=2 ,modifytime='" + Datetime + "', deliverytime='" + Datetime + "' where id=" + kv.Key.ToString() + " ");
                }
                else if (success < all && success > 0)
                {
                    //修改订单部分发货状态为101
                    list.Add("update bill_order set state=101 ,modifytime='" + Datetime + "', deliverytime='" + Datetime + "' where id=" + kv.Key.ToString() + " ");
                }
            }
            // All updates run in one transaction call; nothing is sent when no order had a
            // successful product.
            if (list.Count > 0)
            {
                _orderListService.TransactionExecuteNonQuery(list);
            }
            return true;
        }

        private delegate void SendItemFinishedDel(List<SendItemStateEntity> listSendState);
        private delegate void SendItemProgressChangedDel();

        /// <summary>
        /// Control.Invoke is synchronous, so the worker waits, still holding _lock, until the
        /// progress handlers have returned.
        /// </summary>
        private void FireProgressChangedSafe()
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                SendItemProgressChangedDel del = new SendItemProgressChangedDel(SendProgressChanged);
                ToolServer.InvokeLabel.Invoke(del);
                return;
            }
            SendProgressChanged();
        }

        /// <summary>
        /// Forwards to ToolServer.GetSysImg.
        /// </summary>
        public Image GetSysImage(int sysId)
        {
            return ToolServer.GetSysImg(sysId);
        }

        /// <summary>
        /// Same shop lookup the workers use.
        /// </summary>
        public Sys_shop GetShopById(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }

        /// <summary>
        /// Marshals the finished event the same way as progress, passing the state list as the
        /// invoke argument.
        /// </summary>
        private void FireUpdateFinishedSafe(List<SendItemStateEntity> listSendState)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                SendItemFinishedDel del = new SendItemFinishedDel(SendFinished);                  
                ToolServer.InvokeLabel.Invoke(del, listSendState);
                return;
            }
            SendFinished(listSendState);
        }
        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        private void SendFinished(List<SendItemStateEntity> listSendState)
        {
            if (this.SendItemFinished != null)
                this.SendItemFinished(listSendState);
        }

        /// <summary>
        /// Example: total 10, _curIndex 4, 3 successes and 1 failure give a message with 3 sent, 1
        /// failed and 6 remaining.
        /// </summary>
        private void SendProgressChanged()
        {
            if (this.SendItemProgressChanged != null)
                this.SendItemProgressChanged(this._curIndex, "共 " + this._totalCount.ToString() + " 条订单待发货,成功发货" + this._successCount.ToString() + "条,失败" + this._failCount.ToString() + "条，剩余 " + (this._totalCount - this._curIndex).ToString() + "条!");
            // Fires from inside the last worker's update, before that worker sets its event, so
            // finished handlers run before ChangeOrderState updates bill_order.
            if (_curIndex >= _totalCount)
            {
                FireUpdateFinishedSafe(listSendState);
            }
        }

        /// <summary>
        /// The remaining members forward straight to the batch-send DAO.
        /// </summary>
        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            this._dao.UpdateBillOrder(billOrders);
        }
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
           return this._dao.GetOrderByLogisticNo(logisticNo);
        }

        public string GetSpilitLogisticsNo(string OrderCode)
        {
            return this._dao.GetLogisticNo(OrderCode, "");
        }

        public string GetSpilitOrderCode(string OrderCode)
        {
            return this._dao.GetSpilitOrderCode(OrderCode);
        }

        public IList<Bill_orderProduct> GetChlidOrderCode(string orderCode)
        {
            return this._dao.GetChlidOrderCode(orderCode);
        }
        public IList<Bill_order> GetOrderList(string orderCode)//主订单列表 已经拆分的订单
        {
            return this._dao.GetOrderList(orderCode);
        }

        public IList<Bill_orderProduct> GetOrderProduct(string OrderCode)
        {
            return this._dao.GetOrderProduct(OrderCode);
        }
    }
}
