/*
 * Looks up shipment tracking for a batch of orders on up to five background threads and turns each
 * reply into an ExpressMessageData record with a tracking state and an unusual flag.
 * SearchExpressMessage stores the hour thresholds and resets the per-search fields.
 * StartUpdateMessage then splits the orders round-robin and starts one worker per non-empty share,
 * each with its own ManualResetEvent, and the caller blocks until every event is set. Each worker
 * asks the marketplace trace API first, falls back to carrier lookups when that yields null, and
 * appends results to the shared list under a static lock. Started threads go into a static
 * registry keyed by managed thread id, which the search and Stop walk to abort them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.DDDDOrderPrint.IService;
using jalrero.DDDDOrderPrint.DbEntity;
using Jalrero.OrderCommon.Common.KdService;
using KD.Api.Response;
using Renrafen.CommonUtil;
using jalrero.DDDDOrderPrint.DbEntity.Enum;
using Jalrero.OrderCommon.Common.Net;
using jalrero.DDDDOrderPrint.DbEntity.KDOm;
using jalrero.Common;
using System.Threading;
using OBLALIA.Request;
using Renrafen.ToolBox.Tool;
using OBLALIA.Response;
using System.Windows.Forms;
using Jalrero.OrderCommon.Common.DbService;

namespace jalrero.DDDDOrderPrint.Service
{
    /// <summary>
    /// Per-search state sits in instance fields that SearchExpressMessage overwrites on entry. The
    /// lock object and the thread registry are static, so every instance shares them.
    /// </summary>
    public class BillOrderExpressSearchService : IBillOrderExpressSearchService, Renrafen.ToolBox.Common.IServiceBase
    {
        public bool IsTurn { get; set; }

        /// <summary>
        /// Filled by all worker threads, which only add to it while holding _obj. It is returned to
        /// the caller once every wait handle has been set.
        /// </summary>
        private IList<ExpressMessageData> _expressDataList;
        /// <summary>
        /// Holds one event per started worker. If it stays empty, no worker was started.
        /// </summary>
        private List<EventWaitHandle> _waits;
        /// <summary>
        /// Hours after order.Deliverytime with no usable tracking before the order is marked
        /// Unusual.
        /// </summary>
        private int _noExpressTime;
        /// <summary>
        /// Hours added to the time of the last trace entry. If that sum is already past, the order
        /// is marked Unusual.
        /// </summary>
        private int _noReceiveTime;
        /// <summary>
        /// Hours added to the time of the first trace entry (Data[0]). If that sum is already past,
        /// the order is marked Unusual.
        /// </summary>
        private int _noChangeTime;
        /// <summary>
        /// Serialises the workers' writes to _expressDataList and _message.
        /// </summary>
        private static readonly object _obj = new object();
        /// <summary>
        /// This class adds entries to the registry and never removes them. Stop and the end of each
        /// search therefore walk threads from earlier searches and other instances as well.
        /// </summary>
        private static Dictionary<int, System.Threading.Thread> _threadList = new Dictionary<int, System.Threading.Thread>();
        /// <summary>
        /// Set by a worker when a reply looks like a gateway failure, and handed back through the
        /// ref parameter.
        /// </summary>
        private string _message;
        /// <summary>
        /// Returns only after every worker has signalled. The message parameter receives _message,
        /// which stays empty unless a gateway error was seen. The thresholds must be stored before
        /// StartUpdateMessage runs, because the workers read them while classifying. For example,
        /// 12 orders start five threads and the caller waits on five events.
        /// </summary>
        public IList<ExpressMessageData> SearchExpressMessage(IList<Bill_order> orderList, int noExpressTime, int noReceiveTime, int noChangeTime, ref string message)
        {    
            // Cleared before any worker starts, so an error from an earlier search is not reported
            // again.
            _message = string.Empty;
            _waits = new List<EventWaitHandle>();

            _noExpressTime = noExpressTime;
            _noReceiveTime = noReceiveTime;
            _noChangeTime = noChangeTime;

            // A new list for each search, so the list handed to a previous caller is no longer
            // touched.
            _expressDataList = new List<ExpressMessageData>();
            StartUpdateMessage(orderList);
            // WaitAll rejects an empty array, so this check covers an empty order list, where no
            // worker and no event exist.
            if (_waits.Count > 0)
            {
                WaitHandle.WaitAll(_waits.ToArray());
            }
            // Once all results are in, every registered thread is passed to Abort. The empty catch
            // discards any exception from aborting, so the collected data is still returned.
            if (_threadList != null && _threadList.Count > 0)
            {
                try
                {
                    // Copies the keys first, so the loop indexes a fixed snapshot instead of
                    // enumerating the dictionary.
                    List<int> threadIdList = new List<int>(_threadList.Keys);
                    for (int i = 0; i < threadIdList.Count; i++)
                    {
                        // The second test holds for any stored thread, so threads that have
                        // already finished are passed to Abort too.
                        if (_threadList[threadIdList[i]].IsAlive || _threadList[threadIdList[i]] != null)
                        {
                            _threadList[threadIdList[i]].Abort();
                        }
                    }
                }
                catch
                { }
            }
            message = _message;
            return _expressDataList;
        }

        /// <summary>
        /// Distributes orders by index modulo 5. For example, with 7 orders, indices 0 and 5 go to
        /// list 1, 1 and 6 to list 2, and 2, 3 and 4 to lists 3, 4 and 5. With fewer than 5 orders,
        /// everything goes to list 1, so for example 4 orders run on a single thread.
        /// </summary>
        private void StartUpdateMessage(IList<Bill_order> orderList)
        {
            IList<Bill_order> orderList1 = new List<Bill_order>();
            IList<Bill_order> orderList2 = new List<Bill_order>();
            IList<Bill_order> orderList3 = new List<Bill_order>();
            IList<Bill_order> orderList4 = new List<Bill_order>();
            IList<Bill_order> orderList5 = new List<Bill_order>();
            if (orderList.Count >= 5)
            {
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
            }
            else
            {
                // Assigns the caller's list itself, not a copy, so the worker iterates the
                // caller's collection.
                orderList1 = orderList;
            }
            // A ParameterizedThreadStart passes a single object, so the event and its orders
            // travel together as a one-entry dictionary. UpdateMessage reads its first pair.
            if (orderList1 != null && orderList1.Count > 0)
            {
                Dictionary<EventWaitHandle, IList<Bill_order>> dic1 = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                // A ManualResetEvent stays signalled once set. A worker that finishes before
                // WaitAll begins still lets the wait pass.
                ManualResetEvent updateOrderExpress = new ManualResetEvent(false);
                _waits.Add(updateOrderExpress);
                Thread threadUpdateOrderExpress;
                threadUpdateOrderExpress = new Thread(new ParameterizedThreadStart(UpdateMessage));
                // Background threads do not keep the process alive if it exits while lookups are
                // running.
                threadUpdateOrderExpress.IsBackground = true;
                dic1.Add(updateOrderExpress, orderList1);
                threadUpdateOrderExpress.Start(dic1);

                // Dictionary.Add throws on a key that is already present, so a thread whose id is
                // already registered is not added again.
                if (!_threadList.ContainsKey(threadUpdateOrderExpress.ManagedThreadId))
                {
                    _threadList.Add(threadUpdateOrderExpress.ManagedThreadId, threadUpdateOrderExpress);
                }
            }
            // The same setup repeats for lists 2 to 5. Each non-empty list gets its own event,
            // dictionary and thread.
            if (orderList2 != null && orderList2.Count > 0)
            {
                Dictionary<EventWaitHandle, IList<Bill_order>> dic2 = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                ManualResetEvent updateOrderExpress = new ManualResetEvent(false);
                _waits.Add(updateOrderExpress);
                Thread threadUpdateOrderExpress;
                threadUpdateOrderExpress = new Thread(new ParameterizedThreadStart(UpdateMessage));
                threadUpdateOrderExpress.IsBackground = true;
                dic2.Add(updateOrderExpress, orderList2);
                threadUpdateOrderExpress.Start(dic2);
                if (!_threadList.ContainsKey(threadUpdateOrderExpress.ManagedThreadId))
                {
                    _threadList.Add(threadUpdateOrderExpress.ManagedThreadId, threadUpdateOrderExpress);
                }
            }
            if (orderList3 != null && orderList3.Count > 0)
            {
                Dictionary<EventWaitHandle, IList<Bill_order>> dic3 = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                ManualResetEvent updateOrderExpress = new ManualResetEvent(false);
                _waits.Add(updateOrderExpress);
                Thread threadUpdateOrderExpress;
                threadUpdateOrderExpress = new Thread(new ParameterizedThreadStart(UpdateMessage));
                threadUpdateOrderExpress.IsBackground = true;
                dic3.Add(updateOrderExpress, orderList3);
                threadUpdateOrderExpress.Start(dic3);
                if (!_threadList.ContainsKey(threadUpdateOrderExpress.ManagedThreadId))
                {
                    _threadList.Add(threadUpdateOrderExpress.ManagedThreadId, threadUpdateOrderExpress);
                }
            }
            if (orderList4 != null && orderList4.Count > 0)
            {
                Dictionary<EventWaitHandle, IList<Bill_order>> dic4 = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                ManualResetEvent updateOrderExpress = new ManualResetEvent(false);
                _waits.Add(updateOrderExpress);
                Thread threadUpdateOrderExpress;
                threadUpdateOrderExpress = new Thread(new ParameterizedThreadStart(UpdateMessage));
                threadUpdateOrderExpress.IsBackground = true;
                dic4.Add(updateOrderExpress, orderList4);
                threadUpdateOrderExpress.Start(dic4);
                if (!_threadList.ContainsKey(threadUpdateOrderExpress.ManagedThreadId))
                {
                    _threadList.Add(threadUpdateOrderExpress.ManagedThreadId, threadUpdateOrderExpress);
                }
            }
            if (orderList5 != null && orderList5.Count > 0)
            {
                Dictionary<EventWaitHandle, IList<Bill_order>> dic5 = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                ManualResetEvent updateOrderExpress = new ManualResetEvent(false);
                _waits.Add(updateOrderExpress);
                Thread threadUpdateOrderExpress;
                threadUpdateOrderExpress = new Thread(new ParameterizedThreadStart(UpdateMessage));
                threadUpdateOrderExpress.IsBackground = true;
                dic5.Add(updateOrderExpress, orderList5);
                threadUpdateOrderExpress.Start(dic5);
                if (!_threadList.ContainsKey(threadUpdateOrderExpress.ManagedThreadId))
                {
                    _threadList.Add(threadUpdateOrderExpress.ManagedThreadId, threadUpdateOrderExpress);
                }
            }
        }
        /// <summary>
        /// Worker body that runs on each started thread. It processes its orders one by one: it
        /// fetches a reply, classifies it under the lock, and appends one result. The finally block
        /// always sets the event so the waiting caller is released.
        /// </summary>
        private void UpdateMessage(object obj)
        {
            Dictionary<EventWaitHandle, IList<Bill_order>> dic = obj as Dictionary<EventWaitHandle, IList<Bill_order>>;
            if (dic.Count > 0)
            {
                EventWaitHandle handle = null;
                IList<Bill_order> orderList = null;
                try
                {
                    // Takes the first pair and stops, since StartUpdateMessage always passes
                    // exactly one.
                    foreach (KeyValuePair<EventWaitHandle, IList<Bill_order>> item in dic)
                    {
                        handle = item.Key;
                        orderList = item.Value;
                        break;
                    }
                    if (orderList != null && orderList.Count > 0)
                    {
                        foreach (Bill_order order in orderList)
                        {
                            KdExpressContextResponse contextResponse = null;
                            bool isNewApi = false;
                            // Marketplace replies and the two named-carrier paths below leave
                            // isNewApi false. Their State value is then used as it is.
                            contextResponse = GetLogisticOrderExpressByApi(order);

                            if (contextResponse == null)
                            {
                                // Only runs when the marketplace lookup gave nothing. The company
                                // name text is matched by substring against eight carrier names,
                                // which take carrier-specific calls. Every other carrier goes to
                                // the generic call.
                                if (order.Logisticscompany.Contains("申通") || order.Logisticscompany.Contains("中通") || order.Logisticscompany.Contains("圆通") || order.Logisticscompany.Contains("国通") || order.Logisticscompany.Contains("优速") || order.Logisticscompany.Contains("天地华宇") || order.Logisticscompany.Contains("速尔") || order.Logisticscompany.Contains("极兔"))
                                {

                                    // One carrier has its own lookup keyed only by tracking
                                    // number. The others first map the company id to a company
                                    // code through LogisticsCompanyGetter.
                                    if (order.Logisticscompany.Contains("圆通"))
                                    {
                                        contextResponse = KdSDK.GetKdExpressMessage.YtoExpressMessgeGet(order.Logisticsno);
                                    }
                                    else
                                    {
                                        string company = LogisticsCompanyGetter.GetLogisticsCompanyByIdNew(order.Logisticscompanyid);                                      
                                        contextResponse = KdSDK.GetKdExpressMessage.ExpressMessgeResponseGet(order.Logisticsno, company);
                                    }
                                    
                                }
                                else
                                {
                                    // The generic lookup takes the numeric company id as a string
                                    // and "desc". Setting isNewApi makes UpdateLogisticsMessage
                                    // translate its State through GetStateByLogisticState.
                                    contextResponse = KdSDK.GetKdExpressMessage.ExpressMessgeGet(order.Logisticsno, DataConvert.ToString((order.Logisticscompanyid)), "desc");
                                    isNewApi = true;
                                }                         
                               
                            }
                            // Up to five workers append to the same list and may write _message,
                            // so result handling is serialised here.
                            lock (_obj)
                            {
                                if (contextResponse != null)
                                {
                                    if (!string.IsNullOrEmpty(contextResponse.body))
                                    {
                                        // The text check strips spaces and lowercases, so "502 Bad
                                        // Gateway" and "502 BAD gateway" both match
                                        // "502badgateway". On a match, break leaves the order
                                        // loop. No entry is added for this order, and this worker
                                        // skips its remaining orders, while the other workers
                                        // carry on.
                                        if (contextResponse.body.Contains("502 Bad Gateway") || contextResponse.body.Replace(" ", "").ToLower().Contains("502badgateway") || contextResponse.ErrCode == "502")
                                        {
                                            _message = "服务器错误，请联系客服!";
                                            break;
                                        }
                                    } 
                                    // Any other non-empty ErrCode produces an entry with
                                    // ExpressUnusualState 1 and ExpressState -1. The reply's
                                    // ErrMessage becomes its only message.
                                    if (!string.IsNullOrEmpty(contextResponse.ErrCode))
                                    {
                                        ExpressMessageData data = new ExpressMessageData();
                                        data.Logisticscompanyid = order.Logisticscompanyid;
                                        data.Logisticsno = order.Logisticsno;
                                        data.Ordercode = order.Ordercode;
                                        data.Shopid = order.Shopid;
                                        data.ExpressUnusualState = 1;
                                        data.ExpressState = -1;
                                        data.MessageList = new List<string>() { contextResponse.ErrMessage };
                                        _expressDataList.Add(data);
                                    }
                                    else
                                    {
                                        // A reply without an error code is classified from its
                                        // state and trace entries.
                                        ExpressMessageData data = UpdateLogisticsMessage(order, contextResponse, isNewApi);
                                        _expressDataList.Add(data);
                                    }
                                }
                                else
                                {
                                    // When no source returned anything, the entry gets the same 1
                                    // / -1 marking with a fixed "query failed, try again later"
                                    // text.
                                    ExpressMessageData data = new ExpressMessageData();
                                    data.Logisticscompanyid = order.Logisticscompanyid;
                                    data.Logisticsno = order.Logisticsno;
                                    data.Ordercode = order.Ordercode;
                                    data.Shopid = order.Shopid;
                                    data.ExpressUnusualState = 1;
                                    data.ExpressState = -1;
                                    data.MessageList = new List<string>() { "查询失败，请稍后再进行查询！" };
                                    _expressDataList.Add(data);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception ends this worker's remaining orders. It is logged, and entries
                    // already added stay in the results.
                    Renrafen.CommonUtil.Log.WriteLog("检测物流信息失败,原因：" + ex.ToString());
                }
                finally
                {
                    // Setting the event in finally releases SearchExpressMessage's WaitAll even
                    // when processing threw.
                    if (handle != null)
                        handle.Set();
                    // Runs after Set, so the caller is released before this thread aborts itself.
                    Thread.CurrentThread.Abort();
                }
            }
        }

        /// <summary>
        /// Copies the order identifiers into a new record, then chooses ExpressState and
        /// ExpressUnusualState from the reply's state and trace entries. It also writes
        /// ExpressState and ExpressMessage back onto the order object. When there is no reply, a
        /// Status of "0", or no entries, the result is NoMessage. In that case it is marked Unusual
        /// only once _noExpressTime hours have passed since Deliverytime.
        /// </summary>
        private ExpressMessageData UpdateLogisticsMessage(Bill_order order, KdExpressContextResponse response, bool isNewApi)
        {
            ExpressMessageData data = new ExpressMessageData();
            data.Logisticscompanyid = order.Logisticscompanyid;
            data.Logisticsno = order.Logisticsno;
            data.Ordercode = order.Ordercode;
            data.Shopid = order.Shopid;
            // A Status of "0" is handled like a missing reply.
            if (response != null && response.Status != "0")
            {
                if (response.Data != null && response.Data.Count > 0)
                {
                    if (isNewApi)
                    {
                        // Replies from the generic lookup carry a different state numbering, which
                        // is mapped here before any comparison.
                        response.State = LogisticsStateGetter.GetStateByLogisticState(DataConvert.ToInt(response.State));
                    }
                    if (response.Data != null && response.Data.Count > 0)
                    {
                        // If the first entry mentions signing (签收) while the state says Sending,
                        // the order is treated as received.
                        if (response.Data[0].Context.Contains("签收") && DataConvert.ToInt(response.State) == LogisticsState.Sending)
                        {
                            response.State = LogisticsState.Receipt.ToString();
                        }
                        // For NoChange, every entry becomes a "time context" line, and entries
                        // mentioning pickup (揽件) are counted for the test further down.
                        if (DataConvert.ToInt(response.State) == LogisticsState.NoChange)
                        {
                            data.ExpressState = (int)LogisticsState.NoChange;
                            IList<string> messages = new List<string>();
                            int lanjianNumResult = 0;
                            for (int i = 0; i < response.Data.Count; i++)
                            {
                                messages.Add(response.Data[i].Time + " " + response.Data[i].Context);
                                if (response.Data[i].Context.Contains("揽件"))
                                {
                                    lanjianNumResult++;
                                }
                            }
                            data.MessageList = messages;
                            DateTime now = DateTime.Now;
                            DateTime start = DataConvert.ToDateTime(response.Data[0].Time);
                            DateTime last = DataConvert.ToDateTime(response.Data[response.Data.Count - 1].Time);
                            // Worked example: with _noChangeTime 72 and a first entry from four
                            // days ago, 96 hours have passed and the order is Unusual. The
                            // last-entry test with _noReceiveTime can also trigger it on its own.
                            if (start.AddHours(_noChangeTime) < now || last.AddHours(_noReceiveTime) < now)
                            {
                                data.ExpressUnusualState = (int)LogisticsUnusualState.Unusual;
                            }
                            else
                                data.ExpressUnusualState = (int)LogisticsUnusualState.Normal;
                            // More than two pickup entries mark the order Unusual even when both
                            // time tests pass. For example, 3 pickup lines give Unusual.
                            if (lanjianNumResult > 2)
                            {
                                data.ExpressUnusualState = (int)LogisticsUnusualState.Unusual;
                            }
                        }
                        else if (DataConvert.ToInt(response.State) == LogisticsState.Sending)
                        {
                            data.ExpressState = (int)LogisticsState.Sending;
                            // Sending orders get the literal unusual state 3 and all their trace
                            // lines.
                            data.ExpressUnusualState = 3;
                            IList<string> messages = new List<string>();
                            for (int i = 0; i < response.Data.Count; i++)
                            {
                                messages.Add(response.Data[i].Time + " " + response.Data[i].Context);
                            }
                            data.MessageList = messages;
                        }
                        else if (DataConvert.ToInt(response.State) == LogisticsState.Receipt || DataConvert.ToInt(response.State) == LogisticsState.MistakenSigning)
                        {
                            // MistakenSigning is folded into Receipt with the Signed unusual
                            // state.
                            data.ExpressState = (int)LogisticsState.Receipt;
                            data.ExpressUnusualState = (int)LogisticsUnusualState.Signed;
                            IList<string> messages = new List<string>();
                            for (int i = 0; i < response.Data.Count; i++)
                            {
                                messages.Add(response.Data[i].Time + " " + response.Data[i].Context);
                            }
                            data.MessageList = messages;
                        }
                        else if (DataConvert.ToInt(response.State) == LogisticsState.Transport)
                        {
                            // Transport uses the same staleness and pickup tests as NoChange. Here
                            // the pickup count is checked last, so it overrides a Normal result.
                            DateTime now = DateTime.Now;
                            DateTime start = DataConvert.ToDateTime(response.Data[0].Time);
                            DateTime last = DataConvert.ToDateTime(response.Data[response.Data.Count - 1].Time);
                            if (start.AddHours(_noChangeTime) < now || last.AddHours(_noReceiveTime) < now)
                            {
                                data.ExpressUnusualState = (int)LogisticsUnusualState.Unusual;
                            }
                            else
                                data.ExpressUnusualState = (int)LogisticsUnusualState.Normal;
                            data.ExpressState = DataConvert.ToInt(response.State);
                            IList<string> messages = new List<string>();
                            int lanjianNumResult = 0;
                            for (int i = 0; i < response.Data.Count; i++)
                            {
                                messages.Add(response.Data[i].Time + " " + response.Data[i].Context);
                                if (response.Data[i].Context.Contains("揽件"))
                                {
                                    lanjianNumResult++;
                                }
                            }
                            if (lanjianNumResult > 2)
                            {
                                data.ExpressUnusualState = (int)LogisticsUnusualState.Unusual;
                            }
                            data.MessageList = messages;
                        }
                        else if (DataConvert.ToInt(response.State) == LogisticsState.SendingBack)
                        {
                            // SendingBack applies the same staleness and pickup-count rules as
                            // Transport.
                            DateTime now = DateTime.Now;
                            DateTime start = DataConvert.ToDateTime(response.Data[0].Time);
                            DateTime last = DataConvert.ToDateTime(response.Data[response.Data.Count - 1].Time);
                            if (start.AddHours(_noChangeTime) < now || last.AddHours(_noReceiveTime) < now)
                            {
                                data.ExpressUnusualState = (int)LogisticsUnusualState.Unusual;
                            }
                            else
                                data.ExpressUnusualState = (int)LogisticsUnusualState.Normal;

                            data.ExpressState = DataConvert.ToInt(response.State);
                            IList<string> messages = new List<string>();
                            int lanjianNumResult = 0;
                            for (int i = 0; i < response.Data.Count; i++)
                            {
                                messages.Add(response.Data[i].Time + " " + response.Data[i].Context);
                                if (response.Data[i].Context.Contains("揽件"))
                                {
                                    lanjianNumResult++;
                                }
                            }
                            if (lanjianNumResult > 2)
                            {
                                data.ExpressUnusualState = (int)LogisticsUnusualState.Unusual;
                            }
                            data.MessageList = messages;
                        }
                        else
                        {
                            // Any other state keeps its numeric value and counts as Normal, with
                            // no time checks.
                            data.ExpressState = DataConvert.ToInt(response.State);
                            data.ExpressUnusualState = (int)LogisticsUnusualState.Normal;
                            IList<string> messages = new List<string>();
                            for (int i = 0; i < response.Data.Count; i++)
                            {
                                messages.Add(response.Data[i].Time + " " + response.Data[i].Context);
                            }
                            data.MessageList = messages;
                        }
                    }
                    else
                    {
                        data.ExpressState = (int)LogisticsState.NoMessage;
                        DateTime now = order.Deliverytime;
                        if (now.AddHours(_noExpressTime) < DateTime.Now)
                        {
                            data.ExpressUnusualState = (int)LogisticsUnusualState.Unusual;
                        }
                        if (!string.IsNullOrEmpty(response.ErrMessage))
                        {
                            order.ExpressMessage = "获取物流信息出错:" + response.ErrMessage;
                        }
                    }
                    // Runs for every reply with entries. The order takes the numeric state and the
                    // text of the first entry.
                    order.ExpressState = DataConvert.ToInt(response.State);
                    order.ExpressMessage = response.Data[0].Context;
                }
                else
                {
                    // A reply with no entries is handled like a missing one. Example: with
                    // _noExpressTime 48 and a delivery 50 hours ago, the order is Unusual. Before
                    // 48 hours, ExpressUnusualState keeps its default value.
                    data.ExpressState = (int)LogisticsState.NoMessage;
                    if (order.Deliverytime.AddHours(_noExpressTime) < DateTime.Now)
                    {
                        data.ExpressUnusualState = (int)LogisticsUnusualState.Unusual;
                    }
                    if (!string.IsNullOrEmpty(response.ErrMessage))
                    {
                        // The error text goes onto the order, not into the returned record's
                        // MessageList.
                        order.ExpressMessage = "获取物流信息出错:" + response.ErrMessage;
                    }
                }
            }
            else
            {
                // A null reply takes the same deadline test. The null check on the next condition
                // matters because this branch is also reached when response is null.
                data.ExpressState = (int)LogisticsState.NoMessage;
                if (order.Deliverytime.AddHours(_noExpressTime) < DateTime.Now)
                {
                    data.ExpressUnusualState = (int)LogisticsUnusualState.Unusual;
                }
                if (response != null && !string.IsNullOrEmpty(response.ErrMessage))
                {
                    order.ExpressMessage = "获取物流信息出错:" + response.ErrMessage;
                }
            }
            return data;
        }

        /// <summary>
        /// Asks the marketplace order-trace API for the order's tracking. It returns null when the
        /// company id has no marketplace code, when there is no reply, or when there is an error
        /// message; the caller then uses the carrier lookups. A successful reply with an empty
        /// trace list still returns a non-null response with no Data, so the fallbacks are skipped
        /// and the order ends up as NoMessage.
        /// </summary>
        private KdExpressContextResponse GetLogisticOrderExpressByApi(Bill_order order)
        {
            KdExpressContextResponse response = null;
            //获取物流公司参数
            string company = Jalrero.OrderCommon.Common.DbEntity.Enum.PddLogisticsCompanyGetter.GetLogisticsCompany(order.Logisticscompanyid);
            if (!string.IsNullOrEmpty(company))
            {
                LogisticsOrdertraceGetRequest request = new LogisticsOrdertraceGetRequest();
                request.MailNo = order.Logisticsno;
                request.Cache = false;
                request.CompanyCode = company;
                // Shopid is passed with the request, and Cache is set to false on the request
                // itself.
                LogisticsOrderTraceGetResposne logisticsVerifyResponse = Renrafen.ToolBox.Tool.ToolServer.PDD.NewOrder.LogisticsOrderTraceGet(request, order.Shopid);
                // A marketplace error message or no reply yields null, which sends the order to the
                // fallback lookups.
                if (logisticsVerifyResponse == null || (logisticsVerifyResponse.errorResponse != null && !string.IsNullOrEmpty(logisticsVerifyResponse.errorResponse.error_msg)))
                {
                    response = null;
                }
                else
                {
                    response = new KdExpressContextResponse();

                    if (logisticsVerifyResponse.OrderTraceGetResposne != null && logisticsVerifyResponse.OrderTraceGetResposne.TraceList != null && logisticsVerifyResponse.OrderTraceGetResposne.TraceList.Count > 0)
                    {
                        IList<Trace> list = logisticsVerifyResponse.OrderTraceGetResposne.TraceList;
                        // The overall state is taken from the action of the first trace only.
                        response.State = LogisticsStateGetter.GetLogisticsStateByState(list[0].Action);

                        IList<Data> dataList = new List<Data>();
                        for (int i = 0; i < list.Count; i++)
                        {
                            Trace trace = list[i];
                            // Null traces are skipped, so Data can hold fewer entries than the
                            // trace list.
                            if (trace != null)
                            {
                                Data data = new Data();
                                data.Context = trace.Desc;
                                data.Time = trace.time;
                                dataList.Add(data);
                            }
                        }
                        // Status is left unset, which UpdateLogisticsMessage treats as not "0" and
                        // therefore as usable.
                        response.Success = "true";
                        response.Data = dataList;
                    }
                }
            }
            return response;
        }
        /// <summary>
        /// Aborts every registered thread from any search, in the same way SearchExpressMessage
        /// does after waiting. Exceptions are discarded.
        /// </summary>
        public void Stop()
        {
            if (_threadList != null && _threadList.Count > 0)
            {
                try
                {
                    List<int> threadIdList = new List<int>(_threadList.Keys);
                    for (int i = 0; i < threadIdList.Count; i++)
                    {
                        if (_threadList[threadIdList[i]].IsAlive || _threadList[threadIdList[i]] != null)
                        {
                            _threadList[threadIdList[i]].Abort();
                        }
                    }
                }
                catch
                { }
            }
        }
    }
}
