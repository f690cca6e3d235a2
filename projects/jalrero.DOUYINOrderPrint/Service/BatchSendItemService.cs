/*
 * Ships batches of orders and checks unshipped orders for after-sale and address-change messages.
 * SendItem resets the shared counters and hands the list to a background dispatcher. The
 * dispatcher splits the list round-robin into up to five groups, starts one worker thread per
 * group and waits on one ManualResetEvent per worker. Each worker calls
 * BRINERENApiService.DealItem per order and saves successful orders; under _lockobj it updates the
 * counters and listSendState, then raises progress on the thread that owns ToolServer.InvokeLabel.
 * GetOrderByLogisticNo loads orders and, per shop, posts the order codes twice through DoPost and
 * BuildQuery, marking refunded orders and recording address changes parsed by SerializeAddress,
 * while ScanCodeSendItem ships a single order synchronously using the same shop cache.
 */
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IDao;
using jalrero.DOUYINOrderPrint.IService;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace jalrero.DOUYINOrderPrint.Service
{
    /// <summary>
    /// Batch progress lives in instance fields shared by every worker thread of the current run;
    /// SendItem resets them at the start of each run, and results leave the class only through the
    /// two events.
    /// </summary>
    public class BatchSendItemService : IBatchSendItemService, Renrafen.ToolBox.Common.IServiceBase
    {
        #region 单例锁定对象
        /// <summary>
        /// Static, so it serializes counter, result-list and shop-cache updates across all
        /// instances of the service, not only among the workers of one batch.
        /// </summary>
        private static readonly Object _lockobj = new Object();
        #endregion
        #region 事件委托
        /// <summary>
        /// Raised with the processed count and a summary text; when called from a worker it is
        /// marshalled onto the thread that owns ToolServer.InvokeLabel.
        /// </summary>
        public event SendItemProgressChanged SendItemProgressChanged;
        /// <summary>
        /// Raised with listSendState, the per-order results, when the processed count reaches the
        /// total or when a worker notices Stop.
        /// </summary>
        public event SendItemFinished SendItemFinished;
        #endregion
        #region 发货参数
        /// <summary>
        /// Orders handled so far, failures included; the remaining count in the progress text is
        /// _totalCount minus this, e.g. 10 total with 4 handled reports 6 left.
        /// </summary>
        private int _curIndex = 0;
        /// <summary>
        /// Set by SendItem and cleared by Stop; workers read it before each non-null order.
        /// </summary>
        private bool _inExc = false;
        private int _totalCount = 0;
        private int _successCount = 0;
        private int _failCount = 0;
        /// <summary>
        /// One handle per started worker, rebuilt by each dispatcher run; the dispatcher blocks on
        /// these until every worker has set its handle.
        /// </summary>
        private List<EventWaitHandle> _waits;
        /// <summary>
        /// One result entry per order, shared by all workers and handed to SendItemFinished;
        /// SendItem replaces it with a new list rather than clearing the old one, so a list already
        /// given to listeners is not emptied.
        /// </summary>
        private List<SendItemStateEntity> listSendState = new List<SendItemStateEntity>();
        #endregion
        #region 网店图片
        /// <summary>
        /// Shop cache keyed by shop id, filled lazily by workers and ScanCodeSendItem and not reset
        /// by SendItem, so shops loaded in an earlier run are reused.
        /// </summary>
        private Dictionary<int, Sys_shop> dicIdAndShop = new Dictionary<int, Sys_shop>();
        private Dictionary<int, Image> dicSysIdAndImageUrl = new Dictionary<int, Image>();
        #endregion
        #region
        /// <summary>
        /// Collaborators injected through the constructor; _dao serves the batch queries and order
        /// saves, _OrderListdao the message records and bill order saves of the address check.
        /// </summary>
        IBatchSendItemDao _dao;
        IBatchEditPrintInfoDao _editPrintInfoDao;
        IOrderListService _orderListService;
        IChooseDiffPeopleService _chooseDiffPeopleService;
        IOrderListDao _OrderListdao;
        #endregion
        public BatchSendItemService(IBatchSendItemDao dao, IBatchEditPrintInfoDao editPrintInfoDao, IOrderListService orderListService, IChooseDiffPeopleService chooseDiffPeopleService,IOrderListDao OrderListdao)
        {
            _dao = dao;
            _editPrintInfoDao = editPrintInfoDao;
            _orderListService = orderListService;
            _chooseDiffPeopleService = chooseDiffPeopleService;
            _OrderListdao = OrderListdao;
        }

        /// <summary>
        /// Returns null, not an empty list, when no ids are given, so callers must null-check
        /// before iterating.
        /// </summary>
        public IList<Bill_order> GetNeedSendItemOrderList(IList<int> listOrderId)
        {
            if (listOrderId == null || listOrderId.Count == 0)
                return null;
            return (this._dao.GetBillOrder(listOrderId));
        }

        /// <summary>
        /// Passes the orders straight to the DAO; no state or counters of this class change.
        /// </summary>
        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            _dao.UpdateBillOrder(billOrders);
        }

        /// <summary>
        /// 已发货
        /// </summary>
        /// <param name="listOrder"></param>
        public void SendItem(IList<Bill_order> listOrder)
        {
            // Counters are reset before the worker starts so values from a previous run do not
            // leak into the new progress text; the method returns at once and reports only through
            // the two events.
            _totalCount = 0;
            _successCount = 0;
            _curIndex = 0;
            _failCount = 0;
            listSendState = new List<SendItemStateEntity>();
            // _totalCount must be set before the thread starts because SendProgressChanged
            // compares _curIndex to it to decide when to raise SendItemFinished. With an empty
            // list no worker starts, so neither event is raised.
            this._totalCount = listOrder.Count;
            _inExc = true;
            // Background thread, so it does not keep the process alive if the application exits
            // mid-run; the list is passed as the Thread.Start argument.
            new Thread(SendThread) { IsBackground = true }.Start(listOrder);

        }

        /// <summary>
        /// 群发发货
        /// </summary>
        /// <param name="billOrder"></param>
        private void SendThread(Object billOrder)
        {
            try
            {

                // New handle list for this run; WaitAllThreadListClose reads it only after all
                // workers have been started.
                _waits = new List<EventWaitHandle>();
                IList<Bill_order> billOrders = billOrder as IList<Bill_order>;

                IList<Bill_order> listOrder1 = new List<Bill_order>(); ;
                IList<Bill_order> listOrder2 = new List<Bill_order>(); ;
                IList<Bill_order> listOrder3 = new List<Bill_order>(); ;
                IList<Bill_order> listOrder4 = new List<Bill_order>(); ;
                IList<Bill_order> listOrder5 = new List<Bill_order>(); ;

                // Round-robin split by index modulo 5: with 12 orders the groups get indexes
                // {0,5,10}, {1,6,11}, {2,7}, {3,8} and {4,9}, so group sizes differ by at most one
                // and at most five workers run.
                for (int i = 0; i < billOrders.Count; i++)
                {
                    if (i % 5 == 0)
                    {
                        listOrder1.Add(billOrders[i]);
                    }
                    else if (i % 5 == 1)
                    {
                        listOrder2.Add(billOrders[i]);
                    }
                    else if (i % 5 == 2)
                    {
                        listOrder3.Add(billOrders[i]);
                    }
                    else if (i % 5 == 3)
                    {
                        listOrder4.Add(billOrders[i]);
                    }
                    else
                    {
                        listOrder5.Add(billOrders[i]);
                    }
                }

                // Each non-empty group gets its own unsignalled ManualResetEvent, added to _waits
                // before its thread starts so the final wait covers it; the dictionary carries
                // handle and group as the single Thread.Start argument. With fewer than five
                // orders the empty groups start no thread.
                if (listOrder1.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Bill_order>> dic = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                    ManualResetEvent m = new ManualResetEvent(false);
                    _waits.Add(m);
                    dic.Add(m, listOrder1);
                    new Thread(StartSend) { IsBackground = true }.Start(dic);
                }
                if (listOrder2.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Bill_order>> dic = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                    ManualResetEvent m = new ManualResetEvent(false);
                    _waits.Add(m);
                    dic.Add(m, listOrder2);
                    new Thread(StartSend) { IsBackground = true }.Start(dic);
                }
                if (listOrder3.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Bill_order>> dic = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                    ManualResetEvent m = new ManualResetEvent(false);
                    _waits.Add(m);
                    dic.Add(m, listOrder3);
                    new Thread(StartSend) { IsBackground = true }.Start(dic);
                }
                if (listOrder4.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Bill_order>> dic = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                    ManualResetEvent m = new ManualResetEvent(false);
                    _waits.Add(m);
                    dic.Add(m, listOrder4);
                    new Thread(StartSend) { IsBackground = true }.Start(dic);
                }
                if (listOrder5.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<Bill_order>> dic = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                    ManualResetEvent m = new ManualResetEvent(false);
                    _waits.Add(m);
                    dic.Add(m, listOrder5);
                    new Thread(StartSend) { IsBackground = true }.Start(dic);
                }

                // Blocks this dispatcher thread, not the caller of SendItem, until every worker
                // has signalled its handle.
                if (_waits.Count > 0)
                    WaitAllThreadListClose(_waits);
            }
            catch (Exception ex)
            {
                // Only the message is logged; no event is raised from here.
                Log.WriteLog(ex.Message);
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// 开始发货
        /// </summary>
        /// <param name="billOrder"></param>
        private void StartSend(object billOrder)
        {
            // Each dictionary built by SendThread holds exactly one handle and group pair, so the
            // outer loop runs once per worker.
            Dictionary<EventWaitHandle, IList<Bill_order>> dic = (billOrder as Dictionary<EventWaitHandle, IList<Bill_order>>);
            foreach (var par in dic)
            {

                IList<Bill_order> billOrders = par.Value;
                Sys_shop shop = null;
                SendItemStateEntity itemState = null;
                foreach (Bill_order order in billOrders)
                {
                    // A null entry counts as one failure and advances the index, but adds no
                    // result entry and raises no progress.
                    if (order == null)
                    {
                        lock (_lockobj)
                        {
                            _failCount++;
                            _curIndex++;
                        }
                        continue;
                    }
                    // Checked per order, so Stop takes effect between orders, not during a
                    // DealItem call. The worker reports the results gathered so far and signals
                    // its handle so the dispatcher's wait can still complete; every worker that
                    // sees the flag raises SendItemFinished on its own.
                    if (!_inExc)
                    {
                        FireUpdateFinishedSafe(listSendState);
                        par.Key.Set();
                        return;
                    }
                    // Success starts true and is cleared by a non-empty error text from DealItem
                    // or by a failing save.
                    itemState = new SendItemStateEntity();
                    itemState.orderId = order.Id;
                    itemState.Success = true;
                    // Cache first; the lookup through ToolServer.ShopData only runs for shop ids
                    // not yet cached.
                    if (dicIdAndShop.ContainsKey(order.Shopid))
                        //网店
                        shop = dicIdAndShop[order.Shopid];
                    else
                        shop = ToolServer.ShopData.GetShopById(order.Shopid);

                    // Missing shop: the order is recorded as failed with a fixed message, progress
                    // is raised, and the loop moves to the next order without calling DealItem.
                    if (shop == null)
                    {
                        Log.WriteLog("获取用户失败(shopId=" + order.Shopid + ")");
                        _failCount++;
                        _curIndex++;
                        itemState.Success = false;
                        itemState.Errors = "获取网店数据失败";
                        listSendState.Add(itemState);
                        this.FireProgressChangedSafe();
                        continue;
                    }

                    // ContainsKey is checked again inside the lock because another worker may have
                    // added the same shop id after the unlocked check above, and Dictionary.Add
                    // throws on a duplicate key.
                    lock (_lockobj)
                    {

                        if (!dicIdAndShop.ContainsKey(order.Shopid))
                        {
                            dicIdAndShop.Add(order.Shopid, shop);
                        }
                    }

                    // DealItem returns an error text, empty meaning success; an exception becomes
                    // a message carrying the order code, so the order still counts as failed
                    // rather than stopping the worker.
                    string error = string.Empty;
                    try
                    {
                           error = new BRINERENApiService(_orderListService).DealItem(shop, order);
                    }
                    catch (Exception e)
                    {
                        error = "发货失败!订单编号:" + order.Ordercode;
                        Log.WriteLog(e.Message + error);
                    }
                    if (error.Length > 0)
                        itemState.Success = false;
                    else
                    {
                        // Only after a successful call is the order marked shipped: 2 is the state
                        // GetOrderState maps to OrderStateEnum.YFH, and both times are taken from
                        // ToolServer.Taobao.TaobaoTime.
                        order.State = 2;
                        order.Modifytime = ToolServer.Taobao.TaobaoTime;
                        order.Deliverytime = ToolServer.Taobao.TaobaoTime;
                        try
                        {
                            // If the save throws, the order is reported as failed with the
                            // exception message even though DealItem already succeeded.
                            _dao.UpdateOrder(order);
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog("发货异常(orderId=" + order.Id + ")：" + ex.Message);
                            itemState.Success = false;
                            error = ex.Message;
                        }
                    }

                    // Counter updates, the list append and the progress event happen together
                    // under the lock so each report sees a matching success, fail and index set;
                    // since Invoke is synchronous, the worker keeps the lock until the UI handler
                    // returns.
                    lock (_lockobj)
                    {
                        //记录成功和失败的订单
                        itemState.Errors = error;
                        if (itemState.Success)
                        {
                            _successCount++;
                        }
                        else
                        { _failCount++; }
                        _curIndex++;
                        listSendState.Add(itemState);
                        this.FireProgressChangedSafe();
                    }
                }
                // Signalled only after the whole group is processed; the Stop path signals
                // separately before returning.
                par.Key.Set();

            }
        }



        /// <summary>
        /// WaitHandle.WaitAll accepts at most 64 handles, so larger lists are waited on in chunks
        /// of up to 64, one chunk after another.
        /// </summary>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            Dictionary<int, List<EventWaitHandle>> diclist = new Dictionary<int, List<EventWaitHandle>>();

            // Example: 130 handles give count 2, so handles 0-63 and 64-127 become groups 0 and 1
            // and the remaining 2 go into a group under key count+1, that is 3. With SendThread's
            // at most five handles the else branch is taken.
            if (waits.Count / 64 > 0)
            {
                int count = waits.Count / 64;//共多少组
                int coun1 = 0;//除多少，等于0说明没有
                for (int i = 0; i < count; i++)
                {
                    List<EventWaitHandle> list = new List<EventWaitHandle>();
                    int ii = 0;
                    for (int j = i * 64; j < (i + 1) * 64; j++)
                    {
                        list.Add(waits[j]);
                        ii++;
                    }
                    diclist.Add(i, list);
                }
                if (waits.Count % 64 > 0)
                {

                    // Handles left after the full groups, e.g. 130 - 2 * 64 = 2.
                    coun1 = waits.Count - (count * 64);
                }
                if (coun1 > 0)
                {
                    List<EventWaitHandle> list1 = new List<EventWaitHandle>();
                    int c = 0;
                    for (int i = 0; i < coun1; i++)
                    {
                        list1.Add(waits[(count * 64) + i]);
                        c++;
                    }
                    diclist.Add(count + 1, list1);
                }

                // Groups are waited on one at a time; all handles must be set before this loop
                // ends, so the group order only affects which WaitAll blocks first.
                foreach (var item in diclist)
                {
                    if (item.Value.Count > 0)
                    {
                        EventWaitHandle[] _event = item.Value.ToArray();
                        WaitHandle.WaitAll(_event);
                    }
                }
            }
            else
            {
                // Fewer than 64 handles: one WaitAll covers them all. SendThread only calls this
                // with at least one handle.
                EventWaitHandle[] _event = waits.ToArray();
                WaitHandle.WaitAll(_event);
            }
        }

        public void Stop()
        {
            // Only clears the flag; each worker finishes its current order before noticing it, and
            // only a new SendItem sets it again.
            _inExc = false;
        }

        /// <summary>
        /// Runs on the UI thread when FireProgressChangedSafe had to marshal. Example: 10 total, 3
        /// succeeded, 1 failed and index 4 give a text reporting 6 remaining.
        /// </summary>
        private void SendProgressChanged()
        {
            if (SendItemProgressChanged != null)
            {
                SendItemProgressChanged(_curIndex, @"共 " + _totalCount + " 条订单待发货,成功发货" + _successCount+"条,失败" +_failCount + "条，剩余 " + (_totalCount - _curIndex) + "条!");
            }
            // Completion is detected here: the progress report whose order brings _curIndex up to
            // _totalCount also raises SendItemFinished.
            if (_curIndex >= _totalCount)
                FireUpdateFinishedSafe(listSendState);
        }

        private delegate void SendItemProgressChangedDel();
        /// <summary>
        /// 发送代打单进度查询，并Invoke到所在窗体线程
        /// </summary>
        /// <returns></returns>
        private void FireProgressChangedSafe()
        {
            // ToolServer.InvokeLabel serves as the marshalling target; on a worker thread
            // InvokeRequired is true, so the call is posted to the label's owning thread and
            // Invoke waits for it to finish.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                SendItemProgressChangedDel invoke = delegate()
                {
                    SendProgressChanged();
                };
                ToolServer.InvokeLabel.Invoke(invoke, null);
            }
            else
            {
                SendProgressChanged();
            }
        }

        private delegate void SendItemFinishedDel(List<SendItemStateEntity> listSendState);
        /// <summary>
        /// 发送代打单完成
        /// </summary>
        private void FireUpdateFinishedSafe(List<SendItemStateEntity> listSendState)
        {
            // Same pattern as FireProgressChangedSafe, passing the result list as the single
            // Invoke argument.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                SendItemFinishedDel invoke = delegate(List<SendItemStateEntity> _listSendState)
                 {
                     SendFinished(_listSendState);
                 };
                ToolServer.InvokeLabel.Invoke(invoke, new object[] { listSendState });
            }
            else
            {
                SendFinished(listSendState);
            }
        }

        /// <summary>
        /// Listeners receive the live shared list, not a copy.
        /// </summary>
        private void SendFinished(List<SendItemStateEntity> listSendState)
        {
            if (SendItemFinished != null)
            {
                SendItemFinished(listSendState);
            }
        }

        /// <summary>
        /// Thin passthroughs to ToolServer for the UI; GetShopById bypasses the shop cache.
        /// </summary>
        public Image GetSysImage(int sysId)
        {
            return ToolServer.GetSysImg(sysId);
        }

        public Sys_shop GetShopById(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }

        /// <summary>
        /// Maps the numeric order state to text from OrderStateGetter: 0 to DKD, 1 to WFH, 2 to
        /// YFH, 3 to YWG, 4 to YCX; any other value, including the 5 set by GetOrderStatus, returns
        /// an empty string.
        /// </summary>
        public string GetOrderState(int state)
        {
            if (state == 0)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.DKD);
            }
            else if (state == 1)
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.WFH);
            else if (state == 2)
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.YFH);
            else if (state == 3)
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.YWG);
            else if (state == 4)
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.YCX);
            else
                return "";
        }

        /// <summary>
        /// Loads orders by logistic number, then updates them in place from the remote after-sale
        /// and address checks before returning them.
        /// </summary>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            IList<Bill_order> orderList= _dao.GetOrderByLogisticNo(logisticNo);
            GetOrderStatus(orderList);
            return orderList;
        }


        /// <summary>
        /// Only orders in state 1 are checked, grouped by shop id so each shop needs one refund
        /// request and one address request. Refund matches change State on the objects only;
        /// address changes are saved through _OrderListdao.
        /// </summary>
        private void GetOrderStatus(IList<Bill_order> orderList)
        {
            Dictionary<int, IList<Bill_order>> diclist = new Dictionary<int, IList<Bill_order>>();
            if (orderList != null && orderList.Count > 0)
            {
                foreach (Bill_order order in orderList)
                {
                    if (order.State == 1)
                    {
                        if (diclist.ContainsKey(order.Shopid))
                        {
                            diclist[order.Shopid].Add(order);
                        }
                        else 
                        {
                            diclist.Add(order.Shopid, new List<Bill_order>() { order });
                        }
                    }
                }
                if (diclist != null && diclist.Keys.Count>0)
                {
                    foreach (int shopId in diclist.Keys)
                    {
                        if (diclist[shopId] != null && diclist[shopId].Count > 0)
                        {
                            List<string> oldOrdercode = new List<string>();
                            foreach (Bill_order order in diclist[shopId])
                            {
                                // Every 'A' is removed from the code before sending; reply entries
                                // are mapped back by appending one 'A' to the returned code. Codes
                                // that become equal after stripping are sent once.
                                string code = order.Ordercode.Replace("A", "");
                                if (!oldOrdercode.Contains(code))
                                { 
                                    oldOrdercode.Add(code);
                                }
                            }
                            
                            // data is the JSON array of stripped codes; reply codes are later
                            // tested against this text with a substring check.
                            string data = JsonConvert.SerializeObject(oldOrdercode);
                            Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
                            //退货
                            Dictionary<string, string> querystrings = new Dictionary<string, string>() ;
                            // The password value is the fixed prefix followed by the minutes
                            // elapsed since midnight of ToolServer.Taobao.TaobaoTime, e.g. at
                            // 01:30:00 it ends in 90; TotalMinutes is a double, so seconds add a
                            // fraction such as 90.5.
                            string sszgpassword = "YOUR_PASSWORD_PREFIX";
                            string nowTime = ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd") + " 00:00:00";
                            TimeSpan span = ToolServer.Taobao.TaobaoTime.Subtract(DateTime.Parse(nowTime));
                            sszgpassword += span.TotalMinutes;
                            // The shop's Appkey is sent as shopId; method selects the refund query
                            // here and the address query below, both sent to the same endpoint.
                            querystrings.Add("shopId", shop.Appkey);
                            querystrings.Add("data", data);
                            querystrings.Add("method", "refund");
                            querystrings.Add("renrafenPassword", sszgpassword);
                            // DoPost returns an empty string on any error; the null check then
                            // skips this shop's refund step.
                            JObject jshopRefund = (JObject)JsonConvert.DeserializeObject(DoPost("http://api.example/api/DouYinGetRefundHandlerV2.ashx", querystrings));

                            if (jshopRefund != null)
                            {
                                // A non-empty errMsg after removing quotes means failure and is
                                // only logged; otherwise data holds JSON text with an array of
                                // orders, which is parsed a second time.
                                if (!string.IsNullOrEmpty(jshopRefund["errMsg"].ToString().Replace("\"", "")))
                                {
                                    Log.WriteLog("检测售后订单失败!" + jshopRefund["errMsg"].ToString());
                                }
                                else
                                {
                                    JArray orders = (JArray)JsonConvert.DeserializeObject(DataConvert.ToString(jshopRefund["data"]));
                                    for (int ii = 0; ii < orders.Count; ii++)
                                    {

                                        // Only codes found in the sent data are considered;
                                        // entries whose PushMessageId is 207 are skipped and leave
                                        // the order unchanged.
                                        if (data.Contains(orders[ii]["OrderCode"].ToString().Replace("\"", "")))
                                        {

                                            if (orders[ii]["PushMessageId"] != null && !string.IsNullOrEmpty(orders[ii]["PushMessageId"].ToString().Replace("\"", "")) && orders[ii]["PushMessageId"].ToString().Replace("\"", "") == "207")
                                                continue;

                                            // Matched orders get State 5; this method writes it
                                            // only to the objects that GetOrderByLogisticNo
                                            // returns.
                                            Bill_order dingdan = (orderList as List<Bill_order>).Find(p => p.Ordercode == orders[ii]["OrderCode"].ToString().Replace("\"", "").Trim() + "A");
                                            if (dingdan != null)
                                                dingdan.State = 5;
                                        }
                                    }
                                }
                            }
                            //地址变更
                            querystrings = new Dictionary<string, string>();
                            // The password is rebuilt for the second request so the minute count
                            // reflects the later time.
                            sszgpassword = "YOUR_PASSWORD_PREFIX";
                            nowTime = ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd") + " 00:00:00";
                            span = ToolServer.Taobao.TaobaoTime.Subtract(DateTime.Parse(nowTime));

                            sszgpassword += span.TotalMinutes;
                            querystrings.Add("shopId", shop.Appkey);
                            querystrings.Add("data", data);
                            querystrings.Add("method", "address");
                            querystrings.Add("renrafenPassword", sszgpassword);
                            JObject jshopaddress = (JObject)JsonConvert.DeserializeObject(DoPost("http://api.example/api/DouYinGetRefundHandlerV2.ashx", querystrings));
                            if (jshopaddress != null)
                            {
                                if (!string.IsNullOrEmpty(jshopaddress["errMsg"].ToString().Replace("\"", "")))
                                {
                                    Log.WriteLog("检测地址变更订单失败!" + jshopaddress["errMsg"].ToString());
                                }
                                else
                                {
                                    JArray orders = (JArray)JsonConvert.DeserializeObject(DataConvert.ToString(jshopaddress["data"]));
                                    for (int ii = 0; ii < orders.Count; ii++)
                                    {
                                        // Tag decides how the change is handled; P_id carries the
                                        // order code without the 'A' suffix.
                                        string states = orders[ii]["Tag"].ToString().Replace("\"", "");
                                        string ordercode = orders[ii]["P_id"].ToString().Replace("\"", "");
                                        if (data.Contains(ordercode))
                                        {

                                            Bill_order dingdan = (orderList as List<Bill_order>).Find(p => p.Ordercode == ordercode + "A");

                                            if (dingdan != null)
                                            {
                                                // ReceiverMsg is JSON text stored as a string, so it
                                                // is deserialized twice before its addr, name and
                                                // tel fields are read; addr is passed to
                                                // SerializeAddress, which unwraps it the same way.
                                                JObject receivermessage = (JObject)JsonConvert.DeserializeObject(JsonConvert.DeserializeObject(orders[ii]["ReceiverMsg"].ToString()).ToString());

                                                ChangeAddress receiver = SerializeAddress(receivermessage["addr"].ToString(), receivermessage["name"].ToString(), receivermessage["tel"].ToString());
                                                // Tag 111: the order's own receiver fields stay as
                                                // they are; the new address goes into the New*
                                                // fields and a type 3 message record, and IsTrade
                                                // becomes 2.
                                                if (states == "111")
                                                {
                                                    // A change is recognised when the stored district or
                                                    // street does not contain the new one, or when a
                                                    // non-empty new name or phone differs; the phone is
                                                    // compared with Receivermobile. If nothing differs
                                                    // the order is left untouched.
                                                    if (dingdan.Receiverdistrict.Contains(receiver.Receiverdistrict) == false || dingdan.Receiverstreetaddress.Contains(receiver.Receiverstreetaddress) == false || (!string.IsNullOrEmpty(receiver.Name) && dingdan.Receivername != receiver.Name) || (!String.IsNullOrEmpty(receiver.tel) && (dingdan.Receivermobile != receiver.tel)))
                                                    {
                                                        //记录原来的地址



                                                        dingdan.NewReceiverdistrict = receiver.Receiverdistrict;
                                                        dingdan.NewReceiverstreetaddress = receiver.Receiverstreetaddress;
                                                        dingdan.NewReceiverdistrictid = receiver.Receiverdistrictid;
                                                        dingdan.NewName = !string.IsNullOrEmpty(receiver.Name) ? receiver.Name : dingdan.NewName;
                                                        dingdan.Newtel = !string.IsNullOrEmpty(receiver.tel) ? receiver.tel : dingdan.Newtel;
                                                        dingdan.Approved = "";

                                                        // Upsert keyed by order code and type 3: an existing
                                                        // record is overwritten with the old and new contact
                                                        // data, otherwise one new record is added.
                                                        bill_RefundMsg refund = _OrderListdao.GetRefundMsgListByCode(ordercode, "3");
                                                        if (refund != null)
                                                        {
                                                            refund.shopId = shop.Appkey;
                                                            refund.Type = 3;
                                                            refund.orderCode = ordercode;
                                                            refund.Name = dingdan.Receivername;
                                                            refund.Tel = string.IsNullOrEmpty(dingdan.Receiverphone) ? dingdan.Receivermobile : dingdan.Receiverphone;
                                                            refund.Receiverdistrict = dingdan.Receiverdistrict;
                                                            refund.Receiverstreetaddress = dingdan.Receiverstreetaddress;
                                                            refund.NewName = !string.IsNullOrEmpty(receiver.Name) ? receiver.Name : dingdan.Receivername;
                                                            refund.NewTel = !string.IsNullOrEmpty(receiver.tel) ? receiver.tel : (string.IsNullOrEmpty(dingdan.Receiverphone) ? dingdan.Receivermobile : dingdan.Receiverphone);
                                                            refund.NewReceiverdistrict = receiver.Receiverdistrict;
                                                            refund.NewReceiverstreetaddress = receiver.Receiverstreetaddress;
                                                            refund.NewReceiverdistrictid = receiver.Receiverdistrictid;
                                                            refund.IsTrade = 0;
                                                            refund.modifyTime = DateTime.Now;
                                                            _OrderListdao.UpdataRefundMsg(refund);
                                                        }
                                                        else
                                                        {
                                                            bill_RefundMsg fundMsgDeliveryCopy = new bill_RefundMsg()
                                                            {
                                                                shopId = shop.Appkey,
                                                                Type = 3,
                                                                orderCode = ordercode,
                                                                Name = dingdan.Receivername,
                                                                Tel = dingdan.Receiverphone,
                                                                Receiverdistrict = dingdan.Receiverdistrict,
                                                                Receiverstreetaddress = dingdan.Receiverstreetaddress,
                                                                NewName = !string.IsNullOrEmpty(receiver.Name) ? receiver.Name : dingdan.Receivername,
                                                                NewTel = !string.IsNullOrEmpty(receiver.tel) ? receiver.tel : dingdan.Receiverphone,
                                                                NewReceiverdistrict = receiver.Receiverdistrict,
                                                                NewReceiverstreetaddress = receiver.Receiverstreetaddress,
                                                                IsTrade = 0,
                                                                modifyTime = DateTime.Now,
                                                            };
                                                            _OrderListdao.AddRefundMsgList<bill_RefundMsg>(new List<bill_RefundMsg>() { fundMsgDeliveryCopy });
                                                        }
                                                        // Saved immediately for each order, so an exception
                                                        // later in the loop does not undo orders already
                                                        // saved.
                                                        dingdan.IsTrade = 2;
                                                        _OrderListdao.UpdataBillOrder(dingdan);
                                                    }
                                                }
                                                else if (states == "105")
                                                {
                                                    // Tag 105: same difference test, but the record is
                                                    // type 2 and the new address replaces the order's
                                                    // receiver fields, with IsTrade set to 1.
                                                    if (dingdan.Receiverdistrict.Contains(receiver.Receiverdistrict) == false ||
                                                        dingdan.Receiverstreetaddress.Contains(receiver.Receiverstreetaddress) == false ||
                                                        (!string.IsNullOrEmpty(receiver.Name) && dingdan.Receivername != receiver.Name) ||
                                                        (!String.IsNullOrEmpty(receiver.tel) && (dingdan.Receivermobile != receiver.tel))
                                                        )
                                                    {
                                                        //记录原来的地址
                                                        bill_RefundMsg refund = _OrderListdao.GetRefundMsgListByCode(ordercode, "2");
                                                        if (refund != null)
                                                        {
                                                            refund.shopId = shop.Appkey;
                                                            refund.Type = 2;
                                                            refund.orderCode = ordercode;
                                                            refund.Name = dingdan.Receivername;
                                                            refund.Tel = string.IsNullOrEmpty(dingdan.Receiverphone) ? dingdan.Receivermobile : dingdan.Receiverphone;
                                                            refund.Receiverdistrict = dingdan.Receiverdistrict;
                                                            refund.Receiverstreetaddress = dingdan.Receiverstreetaddress;
                                                            refund.NewName = !string.IsNullOrEmpty(receiver.Name) ? receiver.Name : dingdan.Receivername;
                                                            refund.NewTel = !string.IsNullOrEmpty(receiver.tel) ? receiver.tel : (string.IsNullOrEmpty(dingdan.Receiverphone) ? dingdan.Receivermobile : dingdan.Receiverphone);
                                                            refund.NewReceiverdistrict = receiver.Receiverdistrict;
                                                            refund.NewReceiverstreetaddress = receiver.Receiverstreetaddress;
                                                            refund.NewReceiverdistrictid = receiver.Receiverdistrictid;
                                                            refund.IsTrade = 1;
                                                            refund.modifyTime = DateTime.Now;
                                                            _OrderListdao.UpdataRefundMsg(refund);
                                                        }
                                                        else
                                                        {
                                                            bill_RefundMsg fundMsgDeliveryCopy = new bill_RefundMsg()
                                                            {
                                                                shopId = shop.Appkey,
                                                                Type = 2,
                                                                orderCode = ordercode,
                                                                Name = dingdan.Receivername,
                                                                Tel = dingdan.Receiverphone,
                                                                Receiverdistrict = dingdan.Receiverdistrict,
                                                                Receiverstreetaddress = dingdan.Receiverstreetaddress,
                                                                NewName = !string.IsNullOrEmpty(receiver.Name) ? receiver.Name : dingdan.Receivername,
                                                                NewTel = !string.IsNullOrEmpty(receiver.tel) ? receiver.tel : dingdan.Receiverphone,
                                                                NewReceiverdistrict = receiver.Receiverdistrict,
                                                                NewReceiverstreetaddress = receiver.Receiverstreetaddress,
                                                                IsTrade = 0,
                                                                modifyTime = DateTime.Now,
                                                            };
                                                            _OrderListdao.AddRefundMsgList<bill_RefundMsg>(new List<bill_RefundMsg>() { fundMsgDeliveryCopy });
                                                        }




                                                        // The overwrite happens after the message record is
                                                        // written, so the record's old fields still hold the
                                                        // previous address. A non-empty new phone replaces
                                                        // both the phone and the mobile field.
                                                        dingdan.Receiverdistrict = receiver.Receiverdistrict;
                                                        dingdan.Receiverdistrictid = receiver.Receiverdistrictid;
                                                        dingdan.Receiverstreetaddress = receiver.Receiverstreetaddress;
                                                        if (!string.IsNullOrEmpty(receiver.Name))
                                                            dingdan.Receivername = receiver.Name;
                                                        if (!string.IsNullOrEmpty(receiver.tel))
                                                        {
                                                            dingdan.Receiverphone = receiver.tel;
                                                            dingdan.Receivermobile = receiver.tel;
                                                        }
                                                        dingdan.IsTrade = 1;

                                                        _OrderListdao.UpdataBillOrder(dingdan);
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
        /// Posts form-encoded UTF-8 data with a 5 second timeout and returns the body text, decoded
        /// with the response charset or UTF-8 when none is given. Any exception is logged and an
        /// empty string is returned instead.
        /// </summary>
        public static string DoPost(string url, Dictionary<string, string> parameters)
        {
            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                req.Method = "POST";
                req.KeepAlive = true;
                req.UserAgent = "Top4Net";
                req.Timeout = 5000;
                req.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
                string sn = BuildQuery(parameters);

                byte[] postData = Encoding.UTF8.GetBytes(sn);
                Stream reqStream = req.GetRequestStream();
                reqStream.Write(postData, 0, postData.Length);
                reqStream.Close();
                reqStream.Dispose();

                // The response is closed in the finally block together with its stream and reader,
                // after ReadToEnd has produced the return value.
                HttpWebResponse res = (HttpWebResponse)req.GetResponse();
                string encoding = res.CharacterSet;
                if (String.IsNullOrEmpty(encoding))
                {
                    encoding = "UTF-8";
                }
                Encoding dataEncode = Encoding.GetEncoding(encoding);
                Stream s = null;
                StreamReader reader = null;
                try
                {
                    s = res.GetResponseStream();
                    reader = new StreamReader(s, dataEncode);
                    return reader.ReadToEnd();
                }
                finally
                {
                    if (reader != null)
                    {
                        reader.Close();
                        reader.Dispose();
                    }
                    if (s != null)
                    {
                        s.Close();
                        s.Dispose();
                    }
                    if (res != null)
                    {
                        res.Close();
                    }
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                return "";
            }
        }
        /// <summary>
        /// Joins pairs as name=value separated by '&amp;', skipping pairs whose name or value is
        /// null or empty, e.g. {a:1, b:'', c:x} gives 'a=1&amp;c=x'. Values are appended unescaped,
        /// in the dictionary's enumeration order.
        /// </summary>
        public static string BuildQuery(IDictionary<string, string> parameters)
        {
            StringBuilder postData = new StringBuilder();
            bool hasParam = false;

            IEnumerator<KeyValuePair<string, string>> dem = parameters.GetEnumerator();
            while (dem.MoveNext())
            {
                string name = dem.Current.Key;
                string value = dem.Current.Value;
                // 忽略参数名或参数值为空的参数  
                if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(value))
                {
                    if (hasParam)
                    {
                        postData.Append("&");
                    }
                    postData.Append(name);
                    postData.Append("=");
                    string value1 = null;
                    value1 = value;

                    postData.Append(value1);
                    hasParam = true;
                }
            }
            return postData.ToString();
        }

        /// <summary>
        /// 扫描发货
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public string ScanCodeSendItem(Bill_order order)
        {
            // Synchronous single-order version of the worker loop: returns an empty string on
            // success or an error text and does not throw. It leaves the batch counters alone and
            // raises no events.
            try
            {

                string error = string.Empty;

                Sys_shop shop = null;

                if (dicIdAndShop.ContainsKey(order.Shopid))
                    //网店
                    shop = dicIdAndShop[order.Shopid];
                else
                    shop = ToolServer.ShopData.GetShopById(order.Shopid);

                if (shop == null)
                {
                    Log.WriteLog("获取用户失败(shopId=" + order.Shopid + ")");
                    error = "获取网店数据失败";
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
                        error = new BRINERENApiService(_orderListService).DealItem(shop, order);
                    }
                    catch (Exception e)
                    {
                        error = "发货失败!订单编号:" + order.Ordercode;
                        Log.WriteLog(e.Message + "，" + error);
                    }
                        

                    
                }
                // The order is only marked shipped and saved when the shop was found and DealItem
                // returned no error; a failing save is caught by the outer handler and returned as
                // text.
                if(string.IsNullOrEmpty(error))
                {
                    order.State = 2;
                    order.Modifytime = ToolServer.Taobao.TaobaoTime;
                    order.Deliverytime = ToolServer.Taobao.TaobaoTime;
                        _dao.UpdateOrder(order);
                }
                return error;


            }
            catch (Exception ex)
            {

                Log.WriteLog("订单：" + order.Ordercode + "发货失败,原因：" + ex);
                return "订单：" + order.Ordercode + "发货失败,原因：" + ex;

            }
        }




        /// <summary>
        /// Turns the double-encoded address JSON into district text, a district id from
        /// ToolServer.BaseData and the street detail. Each name is trimmed and stripped of quotes;
        /// missing parts stay empty.
        /// </summary>
        public ChangeAddress SerializeAddress(string Receiver, string Name, string Tel)
        {
            int Receiverdistrictid = 0;
            string province = string.Empty;
            string city = string.Empty;
            string town = string.Empty;
            string street = string.Empty;
            string detail = string.Empty;
            string address = string.Empty;
            string buyerid = string.Empty;
            // Receiver is a JSON string literal holding JSON, so the first DeserializeObject
            // yields the inner text and the second parses the object.
            JObject receiver = (JObject)JsonConvert.DeserializeObject(JsonConvert.DeserializeObject(Receiver).ToString());
            if (receiver["province"] != null && receiver["province"]["name"] != null && !string.IsNullOrEmpty(receiver["province"]["name"].ToString()))
            {
                province = receiver["province"]["name"].ToString().Trim().Replace("\"", "");
            }
            if (receiver["city"] != null && receiver["city"]["name"] != null && !string.IsNullOrEmpty(receiver["city"]["name"].ToString()))
            {
                city = receiver["city"]["name"].ToString().Trim().Replace("\"", "");

            }
            if (receiver["town"] != null && receiver["town"]["name"] != null && !string.IsNullOrEmpty(receiver["town"]["name"].ToString()))
            {
                town = receiver["town"]["name"].ToString().Trim().Replace("\"", "");
            }
            if (receiver["street"] != null && receiver["street"]["name"] != null && !string.IsNullOrEmpty(receiver["street"]["name"].ToString()))
            {
                street = receiver["street"]["name"].ToString().Trim().Replace("\"", "");
            }
            if (receiver["detail"] != null && !string.IsNullOrEmpty(receiver["detail"].ToString()))
            {
                detail = receiver["detail"].ToString().Trim().Replace("\"", "");

            }
            // The street, when present, is prefixed to the detail, e.g. street 'S' and detail 'D'
            // give 'SD'.
            if (!string.IsNullOrEmpty(street))
            {
                detail = street + detail;
            }
            // With province, city and town, the id is searched among the city's child districts;
            // with only province and city a province lookup is used instead. An id of 0 means
            // nothing matched.
            if (!string.IsNullOrEmpty(province) && !string.IsNullOrEmpty(city) && !string.IsNullOrEmpty(town))
            {
                IList<Sys_sysDistrict> distrincts = ToolServer.BaseData.GetDistrictByParentName(1, city);
                if (distrincts != null && distrincts.Count > 0)
                {
                    // Match order: exact town name, then a district containing the town, then a
                    // district containing the town without a trailing 区, 县 or 市, removed only when
                    // the town has more than two characters (a three-character name loses its last
                    // one, a two-character name is kept).
                    Sys_sysDistrict distrinct = distrincts.ToList().Find(p => p.District == town);
                    if (distrinct == null)
                    {
                        distrinct = distrincts.ToList().Find(p => p.District.Contains(town));
                    }

                    if (distrinct == null)
                    {
                        if (!string.IsNullOrEmpty(town))
                        {
                            if (town.Substring(town.Length - 1, 1) == "区" || town.Substring(town.Length - 1, 1) == "县" || town.Substring(town.Length - 1, 1) == "市")
                            {
                                if (town.Length > 2)
                                {
                                    town = town.Substring(0, town.Length - 1);
                                }
                            }
                        }
                        distrinct = distrincts.ToList().Find(p => p.District.Contains(town));
                    }

                    #region 处理新旧区县冲突
                    // Still unmatched: the configured rename table is scanned for a city key that
                    // contains or is contained in the city, then for an entry whose first name
                    // overlaps the town, with or without those suffixes; the district containing
                    // the paired second name is used. The loops stop at the first entry that
                    // overlaps.
                    if (distrinct == null)
                    {
                        Dictionary<string, Dictionary<string, string>> upToNewDistrinctDic = GetNewNameDistrictDic();
                        foreach (string key in upToNewDistrinctDic.Keys)
                        {
                            if (key.IndexOf(city) >= 0 || city.IndexOf(key) >= 0)
                            {
                                Dictionary<string, string> oldAndNewNameDic = upToNewDistrinctDic[key];
                                foreach (string newName in oldAndNewNameDic.Keys)
                                {
                                    if (town.IndexOf(newName) >= 0 || newName.IndexOf(town) >= 0)
                                    {
                                        distrinct = distrincts.ToList().Find(p => p.District.Contains(oldAndNewNameDic[newName]));
                                        break;
                                    }
                                    else if (town.IndexOf(newName.Replace("区", "").Replace("县", "").Replace("市", "")) >= 0 || newName.IndexOf(town.Replace("区", "").Replace("县", "").Replace("市", "")) >= 0)
                                    {
                                        distrinct = distrincts.ToList().Find(p => p.District.Contains(oldAndNewNameDic[newName]));
                                        break;
                                    }
                                }
                            }
                            if (distrinct != null)
                                break;
                        }
                    }
                    #endregion

                    // Fallback when no district matched: a child whose Parent contains the
                    // province is used unless the province name contains one of the four listed
                    // names; in those cases, or when no such child exists, the district named
                    // after the city is looked up.
                    if (distrinct != null)
                    { Receiverdistrictid = distrinct.Id; }
                    else
                    {
                        Sys_sysDistrict distrincts1 = distrincts.ToList().Find(p => p.Parent.Contains(province));
                        if (distrincts1 != null && province.IndexOf("北京") < 0 && province.IndexOf("天津") < 0 && province.IndexOf("上海") < 0 && province.IndexOf("重庆") < 0)
                        {
                            Receiverdistrictid = distrincts1.Id;
                        }
                        else
                        {
                            Sys_sysDistrict distrincts2 = ToolServer.BaseData.GetDistrictByName(1, city);
                            if (distrincts2 != null)
                            {
                                Receiverdistrictid = distrincts2.Id;
                            }
                        }
                    }
                }
                else
                {
                    // The city has no child districts, so the city itself is looked up among the
                    // province's children.
                    distrincts = ToolServer.BaseData.GetDistrictByParentName(1, province);
                    if (distrincts != null && distrincts.Count > 0)
                    {
                        Sys_sysDistrict distrinct = distrincts.ToList().Find(p => p.District.Contains(city));
                        if (distrinct != null)
                        {
                            Receiverdistrictid = distrinct.Id;
                        }
                    }
                }

            }
            else if (!string.IsNullOrEmpty(province) && !string.IsNullOrEmpty(city))
            {

                // Province and city but no town: the id is set only when no district is found
                // under the province's name, by taking the province's first child; a province
                // found directly leaves the id at 0.
                Sys_sysDistrict distrincts5 = ToolServer.BaseData.GetDistrictByName(1, province);
                if (distrincts5 == null)
                {
                    IList<Sys_sysDistrict> parentDistrincts = ToolServer.BaseData.GetDistrictByParentName(1, province);
                    if (parentDistrincts != null && parentDistrincts.Count > 0)
                    {
                        distrincts5 = parentDistrincts[0];
                    }

                    if (distrincts5 != null)
                    {
                        Receiverdistrictid = distrincts5.Id;
                    }
                }

            }

            // Both branches below build the detail the same way: province, city and town are
            // removed from it, and for a town containing 镇 in a city containing 东莞 or 中山 the town
            // is put back at the front. Example: detail 'P东莞市X镇Y路' with province P, city 东莞市 and
            // town X镇 becomes 'X镇Y路'; in another city it would become 'Y路'.
            if (Receiverdistrictid <= 0)
            {
                if (!string.IsNullOrEmpty(town) && town.Contains("镇"))
                {
                    if (city.Contains("东莞") || city.Contains("中山"))
                    {
                        address =  province + " " +  city;
                        detail = town + detail.Replace(province, "").Replace(city, "").Replace(town, "");
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(town))
                        {
                            address = province + " " + city;
                            detail = detail.Replace(province, "").Replace(city, "");
                        }
                        else
                        {
                            address = province + " " + city + " " + town;
                            detail = detail.Replace(province, "").Replace(city, "").Replace(town, "");
                        }
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(town))
                    {
                        address = province + " " + city;
                        detail = detail.Replace(province, "").Replace(city, "");
                    }
                    else
                    {
                        address = province + " " + city + " " + town;
                        detail = detail.Replace(province, "").Replace(city, "").Replace(town, "");
                    }
                }

            }
            else
            {
                if (!string.IsNullOrEmpty(town) && town.Contains("镇"))
                {
                    if (city.Contains("东莞") || city.Contains("中山"))
                    {
                        address = province + " " + city;
                        detail = town + detail.Replace(province, "").Replace(city, "").Replace(town, "");
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(town))
                        {
                            address = province + " " + city;
                            detail = detail.Replace(province, "").Replace(city, "");
                        }
                        else
                        {
                            address = province + " " + city + " " + town;
                            detail = detail.Replace(province, "").Replace(city, "").Replace(town, "");
                        }
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(town))
                    {
                        address = province + " " + city;
                        detail = detail.Replace(province, "").Replace(city, "");
                    }
                    else
                    {
                        address = province + " " + city + " " + town;
                        detail = detail.Replace(province, "").Replace(city, "").Replace(town, "");
                    }
                }

            }
            // Receiverdistrict is built from the possibly shortened town, so it can differ from
            // the raw input; Name and Tel only lose their quote characters.
            ChangeAddress changeAddress = new ChangeAddress();
            changeAddress.Receiverdistrictid = Receiverdistrictid;
            changeAddress.Receiverdistrict = province + " " + city + " " + town;
            changeAddress.Receiverstreetaddress = detail;
            changeAddress.Name = Name.Replace("\"", "");
            changeAddress.tel = Tel.Replace("\"", "");
            return changeAddress;
        }

        /// <summary>
        /// Result of SerializeAddress; GetOrderStatus compares it with, and copies it onto,
        /// Bill_order and bill_RefundMsg fields.
        /// </summary>
        public class ChangeAddress

        {
            public string Name { get; set; }
            public string tel { get; set; }

            public int Receiverdistrictid { get; set; }
            public string Receiverdistrict { get; set; }
            public string Receiverstreetaddress
            {
                get; set;
            }
        }

        /// <summary>
        /// Parses the NewNameDistrict setting of the form 'key|a:b,c:d;key2|...', e.g. 'K|X:Y'
        /// gives {K: {X: Y}}. Segments without exactly one '|' and pairs without exactly one ':'
        /// are skipped; a repeated key or name overwrites the earlier one. An empty setting gives
        /// an empty dictionary, so SerializeAddress's rename step finds nothing.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> GetNewNameDistrictDic()
        {
            var str = ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "NewNameDistrict", "");
            Dictionary<string, Dictionary<string, string>> UpToNewDistrinctDic = new Dictionary<string, Dictionary<string, string>>();
            if (!string.IsNullOrEmpty(str))
            {
                var arr1 = str.Split(';');
                foreach (string tempStr in arr1)
                {
                    var temPair = tempStr.Split('|');
                    if (temPair.Length == 2)
                    {
                        var oldNewNameDic = new Dictionary<string, string>();
                        var arr2 = temPair[1].Split(',');
                        foreach (string tempStr2 in arr2)
                        {
                            var tempPair2 = tempStr2.Split(':');
                            if (tempPair2.Length == 2)
                            {
                                oldNewNameDic[tempPair2[0]] = tempPair2[1];
                            }
                        }
                        UpToNewDistrinctDic[temPair[0]] = oldNewNameDic;
                    }
                }
                return UpToNewDistrinctDic;
            }
            else
                return UpToNewDistrinctDic;
        }
    }
}
