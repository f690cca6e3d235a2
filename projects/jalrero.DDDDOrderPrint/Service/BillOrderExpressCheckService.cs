/*
 * Checks shipment tracking for a batch of orders in parallel and records each order's tracking
 * state and text through the data-access object. The public batch method resets the per-call
 * fields and hands the orders to StartUpdateMessage, which splits them across up to five
 * background threads, then blocks until every thread signals its event. Each worker runs the
 * single-order check order by order, which queries the courier SDK, writes the result onto the
 * order and saves it. Under a static lock, the worker then adds the order's state to a shared list
 * or stores a user-facing message. The caller gets the distinct states and the last message
 * stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.DDDDOrderPrint.Common;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.IDao;
using KD.Api.Response;
using Renrafen.CommonUtil;
using jalrero.DDDDOrderPrint.DbEntity.Enum;

namespace jalrero.DDDDOrderPrint.Service
{
    public class BillOrderExpressCheckService : jalrero.DDDDOrderPrint.IService.IBillOrderExpressCheckService, Renrafen.ToolBox.Common.IServiceBase
    {
        public BillOrderExpressCheckService(IBillOrderExpressCheckDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// Data-access object supplied by the constructor; the single-order check saves processed
        /// orders through it, including failed lookups.
        /// </summary>
        private IBillOrderExpressCheckDao _dao;
        /// <summary>
        /// One ManualResetEvent per started worker, created unsignalled and set by that worker in
        /// its finally block, so the batch wait returns only once every worker has finished or
        /// failed.
        /// </summary>
        private List<System.Threading.EventWaitHandle> _waits;
        /// <summary>
        /// Distinct ExpressState values gathered from the workers; reset on each batch call and
        /// written only under _obj.
        /// </summary>
        private IList<int> _stateList;
        /// <summary>
        /// User-facing message from the single-order check; when several workers produce one, the
        /// last to take the lock wins. Reset to empty on each batch call.
        /// </summary>
        private string _message;

        /// <summary>
        /// 校验物流信息
        /// </summary>
        public IList<int> UpdateLogisticsMessage(IList<Bill_order> orderList, ref string message)
        {
            // Per-call state is reinitialised here, so calls on one instance must not overlap: a
            // second call would replace the lists that the first call's workers are still writing
            // to.
            _message = string.Empty;
            _stateList = new List<int>();
            _waits = new List<System.Threading.EventWaitHandle>();
            StartUpdateMessage(orderList);

            // With an empty order list no worker is started and no handle exists, so the wait is
            // skipped and an empty state list and empty message come back.
            if (_waits.Count > 0)
            {
                System.Threading.WaitHandle.WaitAll(_waits.ToArray());
            }

            // After all workers have signalled, every thread recorded in the static dictionary is
            // aborted. That dictionary is shared by all instances, and any exception raised in
            // this loop is swallowed.
            if (_threadList != null && _threadList.Count > 0)
            {
                try
                {
                    // The keys are copied first, so the loop indexes the dictionary rather than
                    // enumerating it.
                    List<int> keys = new List<int>(_threadList.Keys);
                    for (int i = 0; i < keys.Count; i++)
                    {
                        if (_threadList[keys[i]].IsAlive || _threadList[keys[i]] != null)
                        {
                            _threadList[keys[i]].Abort();
                        }
                    }
                }
                catch
                { }
            }
            // The message goes out through the ref parameter and the state list is the return
            // value. The states come in no fixed order, since workers append them as each order
            // finishes.
            message = _message;
            return _stateList;
        }

        #region 检测物流信息
        /// <summary>
        /// Splits the orders into at most five lists and starts one background thread per non-empty
        /// list. Each thread receives a one-entry dictionary pairing its wait handle with its
        /// orders.
        /// </summary>
        private void StartUpdateMessage(IList<Bill_order> orderList)
        {
            IList<Bill_order> order2 = new List<Bill_order>();
            IList<Bill_order> order3 = new List<Bill_order>();
            IList<Bill_order> order4 = new List<Bill_order>();
            IList<Bill_order> order5 = new List<Bill_order>();
            IList<Bill_order> order6 = new List<Bill_order>();

            // Only batches of more than ten orders are split, dealt round-robin by index mod 5.
            // With 12 orders, indices 0,5,10 go to the first list, 1,6,11 to the second, 2,7 to
            // the third, 3,8 to the fourth and 4,9 to the fifth. Ten or fewer orders run on a
            // single thread.
            if (orderList.Count > 10)
            {
                for (int i = 0; i < orderList.Count; i++)
                {
                    if (i % 5 == 0)
                    {
                        order2.Add(orderList[i]);
                    }
                    else if (i % 5 == 1)
                    {
                        order3.Add(orderList[i]);
                    }
                    else if (i % 5 == 2)
                    {
                        order4.Add(orderList[i]);
                    }
                    else if (i % 5 == 3)
                    {
                        order5.Add(orderList[i]);
                    }
                    else if (i % 5 == 4)
                    {
                        order6.Add(orderList[i]);
                    }
                }
            }
            else
            {
                // The first list becomes the caller's list itself, so the single worker iterates
                // the caller's collection.
                order2 = orderList;
            }

            // The five blocks below are identical apart from the list each one uses, so a change
            // to how a worker is started has to be made in all of them.
            if (order2 != null && order2.Count > 0)
            {
                Dictionary<System.Threading.EventWaitHandle, IList<Bill_order>> collection = new Dictionary<System.Threading.EventWaitHandle, IList<Bill_order>>();
                System.Threading.ManualResetEvent wHandle = new System.Threading.ManualResetEvent(false);
                _waits.Add(wHandle);
                System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(UpdateMessage));
                // A background thread does not keep the process alive if it exits while a batch is
                // running.
                thread.IsBackground = true;
                collection.Add(wHandle, order2);
                thread.Start(collection);
                // Recorded by managed thread id in the static dictionary so the batch method can
                // abort it later; an id already present is not overwritten.
                if (!_threadList.ContainsKey(thread.ManagedThreadId))
                {
                    _threadList.Add(thread.ManagedThreadId, thread);
                }
            }

            if (order3 != null && order3.Count > 0)
            {
                Dictionary<System.Threading.EventWaitHandle, IList<Bill_order>> collection = new Dictionary<System.Threading.EventWaitHandle, IList<Bill_order>>();
                System.Threading.ManualResetEvent wHandle = new System.Threading.ManualResetEvent(false);
                _waits.Add(wHandle);
                System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(UpdateMessage));
                thread.IsBackground = true;
                collection.Add(wHandle, order3);
                thread.Start(collection);
                if (!_threadList.ContainsKey(thread.ManagedThreadId))
                {
                    _threadList.Add(thread.ManagedThreadId, thread);
                }
            }

            if (order4 != null && order4.Count > 0)
            {
                Dictionary<System.Threading.EventWaitHandle, IList<Bill_order>> collection = new Dictionary<System.Threading.EventWaitHandle, IList<Bill_order>>();
                System.Threading.ManualResetEvent wHandle = new System.Threading.ManualResetEvent(false);
                _waits.Add(wHandle);
                System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(UpdateMessage));
                thread.IsBackground = true;
                collection.Add(wHandle, order4);
                thread.Start(collection);
                if (!_threadList.ContainsKey(thread.ManagedThreadId))
                {
                    _threadList.Add(thread.ManagedThreadId, thread);
                }
            }

            if (order5 != null && order5.Count > 0)
            {
                Dictionary<System.Threading.EventWaitHandle, IList<Bill_order>> collection = new Dictionary<System.Threading.EventWaitHandle, IList<Bill_order>>();
                System.Threading.ManualResetEvent wHandle = new System.Threading.ManualResetEvent(false);
                _waits.Add(wHandle);
                System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(UpdateMessage));
                thread.IsBackground = true;
                collection.Add(wHandle, order5);
                thread.Start(collection);
                if (!_threadList.ContainsKey(thread.ManagedThreadId))
                {
                    _threadList.Add(thread.ManagedThreadId, thread);
                }
            }

            if (order6 != null && order6.Count > 0)
            {
                Dictionary<System.Threading.EventWaitHandle, IList<Bill_order>> collection = new Dictionary<System.Threading.EventWaitHandle, IList<Bill_order>>();
                System.Threading.ManualResetEvent wHandle = new System.Threading.ManualResetEvent(false);
                _waits.Add(wHandle);
                System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(UpdateMessage));
                thread.IsBackground = true;
                collection.Add(wHandle, order6);
                thread.Start(collection);
                if (!_threadList.ContainsKey(thread.ManagedThreadId))
                {
                    _threadList.Add(thread.ManagedThreadId, thread);
                }
            }
        }

        /// <summary>
        /// Worker body: takes the single handle and order list from the dictionary and checks the
        /// orders one by one. The handle is always set in finally, so the batch wait does not hang
        /// on a worker that threw.
        /// </summary>
        private void UpdateMessage(object obj)
        {
            Dictionary<System.Threading.EventWaitHandle, IList<Bill_order>> collection = obj as Dictionary<System.Threading.EventWaitHandle, IList<Bill_order>>;
            if (collection.Count > 0)
            {
                System.Threading.EventWaitHandle wHandle = null;
                IList<Bill_order> orderList = null;
                try
                {
                    try
                    {
                        // Reads only the first entry, which is the only one StartUpdateMessage
                        // puts in.
                        foreach (KeyValuePair<System.Threading.EventWaitHandle, IList<Bill_order>> item in collection)
                        {
                            wHandle = item.Key;
                            orderList = item.Value;
                            break;
                        }
                        if (orderList != null && orderList.Count > 0)
                        {
                            // Each order is queried and saved before the lock is taken, so SDK and
                            // database calls run in parallel across workers; only the shared
                            // result fields are serialised.
                            foreach (Bill_order order in orderList)
                            {
                                string message = UpdateLogisticsMessage(order);
                                lock (_obj)
                                {
                                    if (!string.IsNullOrEmpty(message))
                                    {
                                        // A non-empty message ends this worker's loop, and the
                                        // remaining orders in its list are not checked. The
                                        // current order's state is not added either, though that
                                        // order was already saved. Other workers keep going.
                                        _message = message;
                                        break;
                                    }
                                    // Duplicate states are kept once: three orders at state 8 and
                                    // one at -1 give [8, -1], in whatever order they arrive.
                                    if (!_stateList.Contains(order.ExpressState))
                                    {
                                        _stateList.Add(order.ExpressState);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Because the catch sits outside the loop, an exception from one order
                        // also skips the rest of this worker's orders. It is only logged and never
                        // reaches the caller.
                        Renrafen.CommonUtil.Log.WriteLog("检测物流信息失败,原因：" + ex.ToString());
                    }
                }
                finally
                {
                    if (wHandle != null)
                    {
                        wHandle.Set();
                    }
                    // After signalling, the worker ends by aborting its own thread.
                    System.Threading.Thread.CurrentThread.Abort();
                }
            }
        }
        /// <summary>
        /// Static, so threads from all instances and all batches collect here; StartUpdateMessage
        /// adds entries and the batch method reads them.
        /// </summary>
        static Dictionary<int, System.Threading.Thread> _threadList = new Dictionary<int, System.Threading.Thread>();
        /// <summary>
        /// Static lock guarding _message and _stateList across all worker threads.
        /// </summary>
        private static readonly object _obj = new object();
        #region 更新物流信息
        public bool IsTurn { get; set; }
        /// <summary>
        /// Queries tracking for one order, writes ExpressState and ExpressMessage onto it, saves it
        /// and returns a user-facing message. That message is empty except in the gateway-error and
        /// access-denied cases.
        /// </summary>
        string UpdateLogisticsMessage(Bill_order order)
        {
            string msg = string.Empty;
            KdExpressContextResponse response = null;
            Boolean flag = false;
            // Carriers whose name contains one of the listed names go through the SDK's
            // carrier-specific calls. All others use the generic query by carrier id with "desc"
            // ordering, and flag marks that path for the state mapping below.
            if (order.Logisticscompany.Contains("申通") || order.Logisticscompany.Contains("中通") || order.Logisticscompany.Contains("圆通") || order.Logisticscompany.Contains("国通") || order.Logisticscompany.Contains("优速") || order.Logisticscompany.Contains("天地华宇") || order.Logisticscompany.Contains("速尔") || order.Logisticscompany.Contains("极兔"))
            {
                if (order.Logisticscompany.Contains("圆通"))
                {
                    response = KdSDK.GetKdExpressMessage.YtoExpressMessgeGet(order.Logisticsno);
                }
                else
                {
                    // The carrier code passed to the SDK is looked up from the order's carrier id.
                    string company = LogisticsCompanyGetter.GetLogisticsCompanyByIdNew(order.Logisticscompanyid);
                    response = KdSDK.GetKdExpressMessage.ExpressMessgeResponseGet(order.Logisticsno, company);
                }
            }
            else
            {
                response = KdSDK.GetKdExpressMessage.ExpressMessgeGet(order.Logisticsno, DataConvert.ToString(order.Logisticscompanyid), "desc");
                flag = true;
            }

            // A usable response needs a non-null object, a Status other than "0" and at least one
            // tracking entry; anything else falls to the error branches below.
            if (response != null && response.Status != "0" && response.Data != null && response.Data.Count > 0)
            {
                if (!string.IsNullOrEmpty(response.body))
                {
                    // A gateway error in the body, or ErrCode 502, saves the order with its state
                    // and text unchanged and returns the server-error message at once.
                    if (response.body.Contains("502 Bad Gateway") || response.body.Replace(" ", "").ToLower().Contains("502badgateway") || response.ErrCode == "502")
                    {
                        msg = "服务器错误，请联系客服!";
                        _dao.UpdateLogisticsMessage(order);
                        return msg;
                    }
                }
                if (flag)
                {
                    // Only the generic-query path converts the SDK state through
                    // LogisticsStateGetter; carrier-specific responses keep their own state value.
                    response.State = LogisticsStateGetter.GetStateByLogisticState(DataConvert.ToInt(response.State));
                }

                if (response.Data != null && response.Data.Count > 0)
                {
                    // The first entry is checked for the signed-for text, and together with state
                    // 2 it raises the state to 4.
                    if (response.Data[0].Context.Contains("签收") && DataConvert.ToInt(response.State) == 2)
                    {
                        response.State = "4";
                    }

                    // State 0 is refined by entry count, each later block overwriting the earlier
                    // one. Count 1 or 2 gives state 0 with the last entry; count 3 gives state 7
                    // with the last two; count 4 or more gives state 8 with the last three
                    // (Count-3, Count-2, Count-1).
                    if (DataConvert.ToInt(response.State) == 0)
                    {
                        if (response.Data.Count >= 1)
                        {
                            order.ExpressState = 0;
                            order.ExpressMessage = "(在途1)" + response.Data[response.Data.Count - 1].Time + " " + response.Data[response.Data.Count - 1].Context;
                        }
                        if (response.Data.Count > 2)
                        {
                            order.ExpressState = 7;
                            order.ExpressMessage = "(在途1)" + response.Data[response.Data.Count - 2].Time + " " + response.Data[response.Data.Count - 2].Context;
                            order.ExpressMessage += "；(在途2)" + response.Data[response.Data.Count - 1].Time + " " + response.Data[response.Data.Count - 1].Context;
                        }
                        if (response.Data.Count > 3)
                        {
                            order.ExpressState = 8;
                            order.ExpressMessage = "(在途1)" + response.Data[response.Data.Count - 3].Time + " " + response.Data[response.Data.Count - 3].Context;
                            order.ExpressMessage += "；(在途2)" + response.Data[response.Data.Count - 2].Time + " " + response.Data[response.Data.Count - 2].Context;
                            order.ExpressMessage += "；(在途3)" + response.Data[response.Data.Count - 1].Time + " " + response.Data[response.Data.Count - 1].Context;
                        }
                    }
                    else
                    {
                        // Any other state is stored as it is, with only the last entry's time and
                        // text.
                        order.ExpressState = DataConvert.ToInt(response.State);
                        order.ExpressMessage = response.Data[response.Data.Count - 1].Time + " " + response.Data[response.Data.Count - 1].Context;
                    }
                }
                else if (!string.IsNullOrEmpty(response.ErrMessage))
                {
                    order.ExpressState = -1;
                    order.ExpressMessage = "获取物流信息出错:" + response.ErrMessage;

                    if (response.ErrMessage.Contains("无权访问"))
                    {
                        msg = "获取物流信息出错:本地时间不是北京时间。请修改本地时间后再进行查询";
                    }
                    Renrafen.CommonUtil.Log.WriteLog("获取物流信息出错:" + response.ErrMessage);
                }
                else
                {
                    order.ExpressState = -1;
                    order.ExpressMessage = "暂无物流信息";
                }
            }
            else if (response != null && !string.IsNullOrEmpty(response.ErrMessage))
            {
                // A response with an error text gives state -1 and stores the error on the order.
                // An access-denied phrase also returns a message asking the user to set the local
                // clock to Beijing time.
                order.ExpressState = -1;
                order.ExpressMessage = "获取物流信息出错:" + response.ErrMessage;

                if (response.ErrMessage.Contains("无权访问"))
                {
                    msg = "获取物流信息出错:本地时间不是北京时间。请修改本地时间后再进行查询";
                }
                Renrafen.CommonUtil.Log.WriteLog("获取物流信息出错:" + response.ErrMessage);
            }
            else
            {
                // A null response, or one with no data and no error text, gives state -1 and a
                // retry text, and nothing is returned to the caller.
                order.ExpressState = -1;
                order.ExpressMessage = "查询失败，请稍后再进行查询！";
            }
            // Every path except the gateway error reaches this save, so failed lookups are
            // persisted with state -1.
            _dao.UpdateLogisticsMessage(order);
            return msg;
        }
        #endregion

        #endregion
    }
}
