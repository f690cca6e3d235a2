// BillOrderExpressSearchService: no part of this tool holds it; written after the Kuaishou order tool's BillOrderExpressSearchService (projects/jalrero.KSOrderPrint/Service/BillOrderExpressSearchService.cs), in this tool's namespace.
using LogisticsCompanyGetter = Jalrero.OrderCommon.Common.DbEntity.Enum.LogisticsCompanyGetter;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Threading;
using KD.Api.Response;
using KdSDK;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.DbEntity.Enum;
using jalrero.AliC2MOrderPrint.IService;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using System.Resources;

namespace jalrero.AliC2MOrderPrint.Service
{
    /// <summary>
    /// Splits the orders across up to five background threads, queries tracking per parcel and
    /// returns one ExpressMessageData per order that each thread reaches.
    /// </summary>
    public class BillOrderExpressSearchService : IBillOrderExpressSearchService, IServiceBase

    {
        private IList<ExpressMessageData> _expressDataList;
        private List<EventWaitHandle> _waits;
        private static readonly object _obj = new object();
        private int _noExpressTime;
        private int _noReceiveTime;
        private int _noChangeTime;
        private string _message;
        /// <summary>
        /// Static, so every instance shares it and it is keyed by managed thread id; entries are
        /// never removed, so later calls and Stop also see threads from earlier searches.
        /// </summary>
        private static Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>();//存储所有当前打开的线程的id及线程信息
        //用户判断是否是第二次调用快递接口，如果第二次调用出现错误将不会无限循环调用快递半方式进行处理
        public bool IsTurn { get; set; }

        /// <summary>
        /// Blocks until every worker has signalled its event, then copies any server error text
        /// into message; the thresholds are hours used by UpdateLogisticsMessage.
        /// </summary>
        public IList<ExpressMessageData> SearchExpressMessage(IList<Bill_order> orderList,int noExpressTime,int noReceiveTime,int noChangeTime,ref string message)
        {
            // State is reset per call because the workers write into these fields; two overlapping
            // calls on one instance would share them.
            _message = string.Empty;
            _waits = new List<EventWaitHandle>();
            _noExpressTime = noExpressTime;
            _noReceiveTime = noReceiveTime;
            _noChangeTime = noChangeTime;
            _expressDataList = new List<ExpressMessageData>();
            StartUpdateMessage(orderList);
            // WaitAll throws on an empty array, so an empty order list skips the wait and returns
            // an empty result.
            if (_waits.Count>0)
            {
                WaitHandle[] handles = _waits.ToArray();
                WaitHandle.WaitAll(handles);
            }
            if (_threadList != null && _threadList.Count > 0)
            {
                try
                {
                    List<int> keys = new List<int>(_threadList.Keys);
                    for (int i = 0; i < keys.Count; i++)
                    {
                        // The condition is true for any stored thread that is not null, so every
                        // recorded thread gets Abort, including ones that have already finished.
                        if (_threadList[keys[i]].IsAlive || _threadList[keys[i]] != null)
                        {
                            _threadList[keys[i]].Abort();
                        }
                    }
                }
                catch (Exception ex)
                {
                }
            }
            // Empty unless a worker saw a 502 response.
            message = _message;
            return _expressDataList;
        }
        /// <summary>
        /// With five or more orders, order i goes to list i % 5, so 12 orders split 3, 3, 2, 2, 2.
        /// With fewer than five, one thread gets the whole list.
        /// </summary>
        private void StartUpdateMessage(IList<Bill_order> orderList)
        {
            IList<Bill_order> _dataMessger1 = new List<Bill_order>();
            IList<Bill_order> _dataMessger2 = new List<Bill_order>();
            IList<Bill_order> _dataMessger3 = new List<Bill_order>();
            IList<Bill_order> _dataMessger4 = new List<Bill_order>();
            IList<Bill_order> _dataMessger5 = new List<Bill_order>();
            if (orderList.Count >= 5)
            {
                for (int i = 0; i < orderList.Count; i++)
                {
                    if (i % 5 == 0)
                    {
                        _dataMessger1.Add(orderList[i]);
                    }
                    else if (i % 5 == 1)
                    {
                        _dataMessger2.Add(orderList[i]);
                    }
                    else if (i % 5 == 2)
                    {
                        _dataMessger3.Add(orderList[i]);
                    }
                    else if (i % 5 == 3)
                    {
                        _dataMessger4.Add(orderList[i]);
                    }
                    else
                    {
                        _dataMessger5.Add(orderList[i]);
                    }
                }
            }
            else
            {
                // This holds the caller's list itself, not a copy, so the caller must not change
                // it while the thread runs.
                _dataMessger1 = orderList;
            }
            if (_dataMessger1 != null && _dataMessger1.Count > 0)
            {
                // The event and the batch travel together in a one-entry dictionary because
                // ParameterizedThreadStart accepts only one object.
                Dictionary<EventWaitHandle, IList<Bill_order>> param = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                ManualResetEvent oEvent = new ManualResetEvent(false);
                // The event is added to _waits before the thread starts, so SearchExpressMessage
                // waits for it even if the thread finishes at once.
                _waits.Add(oEvent);
                Thread thread = new Thread(new ParameterizedThreadStart(UpdateMessage));
                thread.IsBackground = true;
                param.Add(oEvent, _dataMessger1);
                thread.Start(param);
                // A managed thread id can repeat once an earlier thread has ended; in that case
                // the new thread is not recorded, and Stop cannot abort it.
                if (!_threadList.ContainsKey(thread.ManagedThreadId))
                {
                    _threadList.Add(thread.ManagedThreadId, thread);
                }
            }
            if (_dataMessger2 != null && _dataMessger2.Count > 0)
            {
                Dictionary<EventWaitHandle, IList<Bill_order>> param = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                ManualResetEvent oEvent = new ManualResetEvent(false);
                _waits.Add(oEvent);
                Thread thread2 = new Thread(new ParameterizedThreadStart(UpdateMessage));
                thread2.IsBackground = true;
                param.Add(oEvent, _dataMessger2);
                thread2.Start(param);
                if (!_threadList.ContainsKey(thread2.ManagedThreadId))
                {
                    _threadList.Add(thread2.ManagedThreadId, thread2);
                }
            }
            if (_dataMessger3 != null && _dataMessger3.Count > 0)
            {
                Dictionary<EventWaitHandle, IList<Bill_order>> param = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                ManualResetEvent oEvent = new ManualResetEvent(false);
                _waits.Add(oEvent);
                Thread thread3 = new Thread(new ParameterizedThreadStart(UpdateMessage));
                thread3.IsBackground = true;
                param.Add(oEvent, _dataMessger3);
                thread3.Start(param);
                if (!_threadList.ContainsKey(thread3.ManagedThreadId))
                {
                    _threadList.Add(thread3.ManagedThreadId, thread3);
                }
            }
            if (_dataMessger4 != null && _dataMessger4.Count > 0)
            {
                Dictionary<EventWaitHandle, IList<Bill_order>> param = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                ManualResetEvent oEvent = new ManualResetEvent(false);
                _waits.Add(oEvent);
                Thread thread4 = new Thread(new ParameterizedThreadStart(UpdateMessage));
                thread4.IsBackground = true;
                param.Add(oEvent, _dataMessger4);
                thread4.Start(param);
                if (!_threadList.ContainsKey(thread4.ManagedThreadId))
                {
                    _threadList.Add(thread4.ManagedThreadId, thread4);
                }
            }
            if (_dataMessger5 != null && _dataMessger5.Count > 0)
            {
                Dictionary<EventWaitHandle, IList<Bill_order>> param = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                ManualResetEvent oEvent = new ManualResetEvent(false);
                _waits.Add(oEvent);
                Thread thread5 = new Thread(new ParameterizedThreadStart(UpdateMessage));
                thread5.IsBackground = true;
                param.Add(oEvent, _dataMessger5);
                thread5.Start(param);
                if (!_threadList.ContainsKey(thread5.ManagedThreadId))
                {
                    _threadList.Add(thread5.ManagedThreadId, thread5);
                }
            }
        }
        /// <summary>
        /// Worker body: queries each order in its batch and adds the outcomes under _obj. The
        /// finally block always sets the event, so WaitAll cannot hang on an exception.
        /// </summary>
        private void UpdateMessage(object obj)
        {
            Dictionary<EventWaitHandle, IList<Bill_order>> param = obj as Dictionary<EventWaitHandle, IList<Bill_order>>;
            if (param.Count > 0)
            {
                EventWaitHandle oEvent = null;
                IList<Bill_order> updateOrderDataList = null;
                try
                {
                    foreach (KeyValuePair<EventWaitHandle, IList<Bill_order>> kv in param)
                    {
                        oEvent = kv.Key;
                        updateOrderDataList = kv.Value;
                        // Only the first entry is read; the dictionary always holds exactly one.
                        break;
                    }
                    if (updateOrderDataList != null && updateOrderDataList.Count > 0)
                    {
                        foreach (Bill_order order in updateOrderDataList)
                        {
                            KdExpressContextResponse innerRespose = null;
                            bool isKdNewApi = false;
                            innerRespose = null;
                            if (innerRespose == null)
                            {
                                // For this carrier the ExpressMessgeGet route is tried first, with
                                // KdExpressMessgeGet as the fallback. When IsTurn is set, no query
                                // is made and the order is reported as a failed lookup.
                                if (order.Logisticscompany.Contains("天天"))
                                {
                                    if (!IsTurn)
                                    {
                                        innerRespose = KdSDK.GetKdExpressMessage.ExpressMessgeGet(order.Logisticsno, DataConvert.ToString(order.Logisticscompanyid), "desc");
                                        if (innerRespose == null || innerRespose.Data == null || innerRespose.Data.Count <= 0)
                                        {
                                            string  logistcszisBy = LogisticsCompanyGetter.GetLogisticsCompanyById(order.Logisticscompanyid);
                                            innerRespose = KdSDK.GetKdExpressMessage.KdExpressMessgeGet(order.Logisticsno, logistcszisBy, "desc");
                                        }
                                        else
                                        {
                                            // Marks that the state came from ExpressMessgeGet, so
                                            // UpdateLogisticsMessage maps it through
                                            // LogisticsStateGetter.
                                            isKdNewApi = true;
                                        }
                                    }
                                }
                                else if (order.Logisticscompany.Contains("申通") || order.Logisticscompany.Contains("中通") || order.Logisticscompany.Contains("圆通") || order.Logisticscompany.Contains("国通") || order.Logisticscompany.Contains("优速") || order.Logisticscompany.Contains("天地华宇") || order.Logisticscompany.Contains("速尔"))
                                {
                                    // This carrier has its own query; the others in this group use
                                    // the "New" company code lookup. Neither path sets isKdNewApi.
                                    if (order.Logisticscompany.Contains("圆通"))
                                    {
                                        innerRespose = KdSDK.GetKdExpressMessage.YtoExpressMessgeGet(order.Logisticsno);
                                    }
                                    else
                                    {
                                        string c = LogisticsCompanyGetter.GetLogisticsCompanyByIdNew(order.Logisticscompanyid);
                                        innerRespose = KdSDK.GetKdExpressMessage.ExpressMessgeResponseGet(order.Logisticsno, c);
                                    }
                                }
                                else
                                {
                                    innerRespose = KdSDK.GetKdExpressMessage.ExpressMessgeGet(order.Logisticsno, DataConvert.ToString(order.Logisticscompanyid), "desc");
                                    // Each of these four conditions means no usable data came
                                    // back, and only these trigger the fallback.
                                    if (innerRespose == null || innerRespose.Message == "暂无物流信息" || innerRespose.ErrCode == "100" || innerRespose.ErrMessage == "暂无物流信息")
                                    {
                                        if (!IsTurn)
                                        {
                                            string logistcszisBy = LogisticsCompanyGetter.GetLogisticsCompanyById(order.Logisticscompanyid);
                                            innerRespose = KdSDK.GetKdExpressMessage.KdExpressMessgeGet(order.Logisticsno, logistcszisBy, "desc");
                                        }
                                        else
                                        {
                                            // When IsTurn is set, the failed response is kept but
                                            // still flagged as coming from ExpressMessgeGet.
                                            isKdNewApi = true;
                                        }
                                    }
                                    else
                                    {
                                        isKdNewApi = true;
                                    }
                                }
                            }
                            // The shared result list and _message are changed by up to five
                            // threads, so every write happens under this lock.
                            lock (_obj)
                            {
                                if (innerRespose != null)
                                {
                                    if (!string.IsNullOrEmpty(innerRespose.body))
                                    {
                                        if (innerRespose.body.Contains("502 Bad Gateway") || innerRespose.body.Replace(" ", "").ToLower().Contains("502badgateway") || innerRespose.ErrCode == "502")
                                        {
                                            _message = "服务器错误，请联系客服!";
                                            // Exits the foreach, so the rest of this thread's
                                            // batch gets no result entries.
                                            break;
                                        }
                                    }
                                    // A non-empty ErrCode is recorded as an error result with
                                    // state -1 and the error text, without parsing the data.
                                    if (!string.IsNullOrEmpty(innerRespose.ErrCode))
                                    {
                                        ExpressMessageData messageData = new ExpressMessageData();
                                        messageData.Logisticscompanyid = order.Logisticscompanyid;
                                        messageData.Logisticsno = order.Logisticsno;
                                        messageData.Ordercode = order.Ordercode;
                                        messageData.Shopid = order.Shopid;
                                        messageData.ExpressUnusualState = 1;
                                        messageData.ExpressState = -1;
                                        IList<string> messages = new List<string>();
                                        messages.Add(innerRespose.ErrMessage);
                                        messageData.MessageList = messages;

                                        _expressDataList.Add(messageData);
                                    }
                                    else
                                    {
                                        ExpressMessageData messageData = UpdateLogisticsMessage(order, innerRespose, isKdNewApi);
                                        _expressDataList.Add(messageData);
                                    }
                                }
                                else
                                {
                                    // A null response, including when IsTurn skipped the query,
                                    // becomes a failed lookup flagged unusual.
                                    ExpressMessageData messageData = new ExpressMessageData();
                                    messageData.Logisticscompanyid = order.Logisticscompanyid;
                                    messageData.Logisticsno = order.Logisticsno;
                                    messageData.Ordercode = order.Ordercode;
                                    messageData.Shopid = order.Shopid;
                                    messageData.ExpressUnusualState = 1;
                                    messageData.ExpressState = -1;
                                    IList<string> messages = new List<string>();
                                    messages.Add("查询失败，请稍后再进行查询！");
                                    messageData.MessageList = messages;

                                    _expressDataList.Add(messageData);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Renrafen.CommonUtil.Log.WriteLog("检测物流信息失败,原因：" + ex.ToString());
                }
                finally
                {
                    if (oEvent != null)
                    {
                        oEvent.Set();
                    }
         
                    // Aborts its own thread after signalling; this raises ThreadAbortException,
                    // which ends the thread.
                    Thread.CurrentThread.Abort();
                }
            }
        }

        /// <summary>
        /// Converts a response into a delivery state and an unusual flag, and writes the latest
        /// state and text back onto order. The state codes handled are 0, 1, 2, 4/6 and 5.
        /// </summary>
        private ExpressMessageData UpdateLogisticsMessage(Bill_order order,KdExpressContextResponse response,bool isNewApi)
        {
            ExpressMessageData messageData = new ExpressMessageData();
            messageData.Logisticscompanyid = order.Logisticscompanyid;
            messageData.Logisticsno = order.Logisticsno;
            messageData.Ordercode = order.Ordercode;
            messageData.Shopid = order.Shopid;
            //不为空 查询物流成功 更新订单物流状态
            if (response != null && response.Status != "0" && response.Data != null && response.Data.Count > 0)
            {
                if (isNewApi)
                {
                    // The new API uses different state codes and is remapped before any comparison
                    // below.
                    response.State = LogisticsStateGetter.GetStateByLogisticState(DataConvert.ToInt(response.State));
                }
                if (response.Data != null && response.Data.Count > 0)
                {
                    // A state-2 parcel whose newest entry says it was signed for is treated as
                    // state 4.
                    if (response.Data[0].Context.Contains("签收") && DataConvert.ToInt(response.State) == 2)
                    {
                        response.State = "4";
                    }
                    if (DataConvert.ToInt(response.State) == 0)
                    {
                        messageData.ExpressState = 0;
                        IList<string> messages = new List<string>();
                        int newCount = 0;
                        foreach (Data data in response.Data)
                        {
                            messages.Add(data.Time + " " + data.Context);
                            if (data.Context.Contains("揽件"))
                            {
                                newCount++;
                            }
                        }
                        messageData.MessageList = messages;
                        // Data[0] is taken as the newest entry and the last entry as the oldest.
                        // Example: with _noChangeTime = 24, a newest entry more than 24 hours old
                        // flags the parcel.
                        if (DataConvert.ToDateTime(response.Data[0].Time).AddHours(_noChangeTime) < DateTime.Now || (DataConvert.ToDateTime(response.Data[response.Data.Count - 1].Time).AddHours(_noReceiveTime) < DateTime.Now))
                        {
                            messageData.ExpressUnusualState = 1;
                        }
                        else
                        {
                            messageData.ExpressUnusualState = 0;
                        }
                        // More than two pickup entries means the parcel was picked up repeatedly
                        // and is flagged.
                        if (newCount > 2)
                        {
                            messageData.ExpressUnusualState = 1;
                        }
                    }
                    else if (DataConvert.ToInt(response.State) == 2)
                    {
                        messageData.ExpressState = 2;
                        // State 2 always carries unusual state 3, whatever its age.
                        messageData.ExpressUnusualState = 3;                       
                        IList<string> messages = new List<string>();
                        foreach (Data data in response.Data)
                        {
                            messages.Add(data.Time + " " + data.Context);
                        }
                        messageData.MessageList = messages;
                    }
                    else if (DataConvert.ToInt(response.State) == 4 ||DataConvert.ToInt(response.State) == 6)
                    {
                        messageData.ExpressState = 4;
                        messageData.ExpressUnusualState = 4;
                        IList<string> messages = new List<string>();
                        foreach (Data data in response.Data)
                        {
                            messages.Add(data.Time + " " + data.Context);
                        }
                        messageData.MessageList = messages;
                    }
                    else if (DataConvert.ToInt(response.State) == 1)
                    {
                        if (DataConvert.ToDateTime(response.Data[0].Time).AddHours(_noChangeTime) < DateTime.Now || (DataConvert.ToDateTime(response.Data[response.Data.Count - 1].Time).AddHours(_noReceiveTime) < DateTime.Now))
                        {
                            messageData.ExpressUnusualState = 1;
                        }
                        else
                        {
                            messageData.ExpressUnusualState = 0;
                        }

                        messageData.ExpressState = DataConvert.ToInt(response.State);
                        IList<string> messages = new List<string>();
                        int newCount = 0;
                        foreach (Data data in response.Data)
                        {
                            messages.Add(data.Time + " " + data.Context);
                            if (data.Context.Contains("揽件"))
                            {
                                newCount++;
                            }
                        }
                        if (newCount > 2)
                        {
                            messageData.ExpressUnusualState = 1;
                        }
                        messageData.MessageList = messages;
                    }
                    else if (DataConvert.ToInt(response.State) == 5)
                    {
                        if (DataConvert.ToDateTime(response.Data[0].Time).AddHours(_noChangeTime) < DateTime.Now || (DataConvert.ToDateTime(response.Data[response.Data.Count - 1].Time).AddHours(_noReceiveTime) < DateTime.Now))
                        {
                            messageData.ExpressUnusualState = 1;
                        }
                        else
                        {
                            messageData.ExpressUnusualState = 0;
                        }

                        messageData.ExpressState = DataConvert.ToInt(response.State);
                        IList<string> messages = new List<string>();
                        int newCount = 0;
                        foreach (Data data in response.Data)
                        {
                            messages.Add(data.Time + " " + data.Context);
                            if (data.Context.Contains("揽件"))
                            {
                                newCount++;
                            }
                        }
                        if (newCount > 2)
                        {
                            messageData.ExpressUnusualState = 1;
                        }
                        messageData.MessageList = messages;
                    }
                    else//其他
                    {
                        messageData.ExpressState = DataConvert.ToInt(response.State);
                        messageData.ExpressUnusualState = 0;
                        IList<string> messages = new List<string>();
                        foreach (Data data in response.Data)
                        {
                            messages.Add(data.Time + " " + data.Context);
                        }
                        messageData.MessageList = messages;
                    }
                }
                else
                {
                    //未获取到物流消息
                    messageData.ExpressState = -1;
                    // Not reachable: the outer if already requires Data to be non-empty.
                    if (order.Deliverytime.AddHours(_noExpressTime) < DateTime.Now)
                    {
                        messageData.ExpressUnusualState = 1;
                    }
                    if (!string.IsNullOrEmpty(response.ErrMessage))
                    {
                        order.ExpressMessage = "获取物流信息出错:" + response.ErrMessage;
                    }
                }
                order.ExpressState = DataConvert.ToInt(response.State);
                // Stores the newest entry's text on the order, which replaces the error text set
                // just above.
                order.ExpressMessage = response.Data[0].Context;
            }
            else
            {
                messageData.ExpressState = -1;
                // With no data, the parcel is flagged only when Deliverytime + _noExpressTime
                // hours has passed; otherwise ExpressUnusualState is left at its default.
                if (order.Deliverytime.AddHours(_noExpressTime) < DateTime.Now)
                {
                    messageData.ExpressUnusualState = 1;
                }
                //返回物流异常消息
                if (response != null && !string.IsNullOrEmpty(response.ErrMessage))
                {
                    order.ExpressMessage = "获取物流信息出错:" + response.ErrMessage;
                }
            }
            return messageData;
        }

        /// <summary>
        /// Aborts every thread recorded by any instance, because _threadList is static.
        /// </summary>
        public void Stop()
        {
            if (_threadList != null && _threadList.Count > 0)
            {
                try
                {
                    List<int> keys = new List<int>(_threadList.Keys);
                    for (int i = 0; i < keys.Count; i++)
                    {
                        if (_threadList[keys[i]].IsAlive || _threadList[keys[i]] != null)
                        {
                            _threadList[keys[i]].Abort();
                        }
                    }
                }
                catch (Exception ex)
                {
                }
            }
        }
    }

}
