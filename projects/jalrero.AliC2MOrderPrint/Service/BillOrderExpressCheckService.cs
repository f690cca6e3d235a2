// BillOrderExpressCheckService: no part of this tool holds it; written after the Kuaishou order tool's BillOrderExpressCheckService (projects/jalrero.KSOrderPrint/Service/BillOrderExpressCheckService.cs), in this tool's namespace.
using LogisticsCompanyGetter = Jalrero.OrderCommon.Common.DbEntity.Enum.LogisticsCompanyGetter;
using jalrero.AliC2MOrderPrint.IDao;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.DbEntity;
using System.Collections.Generic;
using System.Threading;
using System;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using jalrero.Common;
using jalrero.AliC2MOrderPrint.DbEntity.Enum;
using KD.Api.Response;

using Log = Renrafen.CommonUtil.Log;
using DataConvert = Renrafen.CommonUtil.DataConvert;

namespace jalrero.AliC2MOrderPrint.Service
{
    public class BillOrderExpressCheckService:IBillOrderExpressCheckService, IServiceBase
    {
        IBillOrderExpressCheckDao _dao;

        List<EventWaitHandle> _waits;

        IList<int> _stateList;

        string _message;

        static Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>();

        static readonly object _obj = new object();


        public BillOrderExpressCheckService(IBillOrderExpressCheckDao dao)
        {
            this._dao = dao;
        }

        public IList<int> UpdateLogisticsMessage(IList<Bill_order> orderList, ref string message)
        {
            _message = string.Empty;
            _stateList = new List<int>();
            // Each call replaces the shared result fields, so two overlapping calls on one
            // instance would mix their states, messages and wait handles.
            _waits = new List<EventWaitHandle>();
            StartUpdateMessage(orderList);
            if (_waits.Count > 0)
            {
                WaitHandle[] waits = _waits.ToArray();
                // Blocks until every worker has set its event in its finally block. Each event is
                // set even when its worker throws, so this wait ends once all lists are processed.
                WaitHandle.WaitAll(waits);
            }
            
            // _threadList is static and its entries are never removed, so it also holds threads
            // from earlier calls and from every instance of this class.
            if (_threadList != null && _threadList.Count > 0)
            {
                try
                {
                    List<int> keys = new List<int>(_threadList.Keys);
                    for (int i = 0; i < keys.Count; i++)
                    {
                        // The right-hand test is true for any stored thread, so every listed
                        // thread gets Abort, whether it is running or has already ended. The empty
                        // catch absorbs any exception from these calls.
                        if (_threadList[keys[i]].IsAlive || _threadList[keys[i]] != null)
                        {
                            _threadList[keys[i]].Abort();
                        }
                    }
                }
                catch
                { }
            }
            // Holds only the last error a worker stored, or empty when no order reported one.
            message = _message;
            return _stateList;
        }

        /// <summary>
        /// 开启更新物流线程
        /// </summary>
        void StartUpdateMessage(IList<Bill_order> orderList)
        {
            IList<Bill_order> order1 = new List<Bill_order>();
            IList<Bill_order> order2 = new List<Bill_order>();
            IList<Bill_order> order3 = new List<Bill_order>();
            IList<Bill_order> order4 = new List<Bill_order>();
            IList<Bill_order> order5 = new List<Bill_order>();

            // Ten orders or fewer go to a single worker. Larger batches are dealt round-robin by
            // index; for example, 12 orders give the first list indexes 0, 5 and 10, and lists two
            // to five get two orders each.
            if (orderList.Count > 10)
            {
                for (int i = 0; i < orderList.Count; i++)
                {
                    if (i % 5 == 0)
                    {
                        order1.Add(orderList[i]);
                    }
                    else if (i % 5 == 1)
                    {
                        order2.Add(orderList[i]);
                    }
                    else if (i % 5 == 2)
                    {
                        order3.Add(orderList[i]);
                    }
                    else if (i % 5 == 3)
                    {
                        order4.Add(orderList[i]);
                    }
                    else if (i % 5 == 4)
                    {
                        order5.Add(orderList[i]);
                    }
                }
            }
            else
            {
                // order1 becomes the caller's own list, not a copy, so this worker reads it
                // directly.
                order1 = orderList;
            }
            if (order1 != null && order1.Count > 0)//开启线程1
            {
                Dictionary<EventWaitHandle, IList<Bill_order>> dic = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                ManualResetEvent wait = new ManualResetEvent(false);
                _waits.Add(wait);
                Thread t = new Thread(this.UpdateMessage);
                t.IsBackground = true;
               
                dic.Add(wait, order1);
                t.Start(dic);
                // A ManagedThreadId can be reused after a thread ends. When the id is already a
                // key, the new thread is not recorded and the Abort loop in UpdateLogisticsMessage
                // never reaches it.
                if (!_threadList.ContainsKey(t.ManagedThreadId))
                {
                    _threadList.Add(t.ManagedThreadId, t);
                }
            }

            if (order2 != null && order2.Count > 0)//开启线程2
            {
                Dictionary<EventWaitHandle, IList<Bill_order>> dic2 = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                ManualResetEvent wait2 = new ManualResetEvent(false);
                _waits.Add(wait2);
                Thread t = new Thread(this.UpdateMessage);
                t.IsBackground = true;
               
                dic2.Add(wait2, order2);
                t.Start(dic2);
                if (!_threadList.ContainsKey(t.ManagedThreadId))
                {
                    _threadList.Add(t.ManagedThreadId, t);
                }
            }

            if (order3 != null && order3.Count > 0)//开启线程3
            {
                Dictionary<EventWaitHandle, IList<Bill_order>> dic3= new Dictionary<EventWaitHandle, IList<Bill_order>>();
                ManualResetEvent wait3 = new ManualResetEvent(false);
                _waits.Add(wait3);
                Thread t = new Thread(this.UpdateMessage);
                t.IsBackground = true;
               
                dic3.Add(wait3, order3);
                t.Start(dic3);
                if (!_threadList.ContainsKey(t.ManagedThreadId))
                {
                    _threadList.Add(t.ManagedThreadId, t);
                }
            }

            if (order4 != null && order4.Count > 0)//开启线程4
            {
                Dictionary<EventWaitHandle, IList<Bill_order>> dic4 = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                ManualResetEvent wait4 = new ManualResetEvent(false);
                _waits.Add(wait4);
                Thread t = new Thread(this.UpdateMessage);
                t.IsBackground = true;
               
                dic4.Add(wait4, order4);
                t.Start(dic4);
                if (!_threadList.ContainsKey(t.ManagedThreadId))
                {
                    _threadList.Add(t.ManagedThreadId, t);
                }
            }

            if (order5 != null && order5.Count > 0)//开启线程5
            {
                Dictionary<EventWaitHandle, IList<Bill_order>> dic5 = new Dictionary<EventWaitHandle, IList<Bill_order>>();
                ManualResetEvent wait5 = new ManualResetEvent(false);
                _waits.Add(wait5);
                Thread t = new Thread(this.UpdateMessage);
                t.IsBackground = true;
               
                dic5.Add(wait5, order5);
                t.Start(dic5);
                if (!_threadList.ContainsKey(t.ManagedThreadId))
                {
                    _threadList.Add(t.ManagedThreadId, t);
                }
            }

        }

        /// <summary>
        /// 批量更新物流消息
        /// </summary>
        void UpdateMessage(object obj)
        {
            Dictionary<EventWaitHandle, IList<Bill_order>> dic = obj as Dictionary<EventWaitHandle, IList<Bill_order>>;
            // The dictionary always holds exactly one pair, the worker's event and its order list,
            // so the loop below takes the first pair and stops.
            if (dic.Count > 0)
            {
                EventWaitHandle wait = null;
                IList<Bill_order> orderList = null;
                try
                {
                    foreach (KeyValuePair<EventWaitHandle, IList<Bill_order>> item in dic)
                    {
                        wait = item.Key;
                        orderList = item.Value;
                        break;          
                    }

                    if (orderList != null && orderList.Count > 0)
                    {
                        foreach (var item in orderList)
                        {
                            string messgae = UpdateLogisticsMessage(item);//更新物流信息                              
                            // The lock serialises writes to _message and _stateList, which all
                            // workers share. The service call above runs outside the lock so
                            // workers can query in parallel.
                            lock (_obj)
                            {
                                if (!string.IsNullOrEmpty(messgae))
                                {
                                    _message = messgae;//存储错误信息
                                    // This break stops only the current worker, and only after the
                                    // failing order has already been saved. Other workers keep
                                    // going, and each of them can overwrite _message.
                                    break;
                                }
                                // The state list holds each ExpressState value only once,
                                // whichever worker finds it.
                                if (!_stateList.Contains(item.ExpressState))
                                {
                                    _stateList.Add(item.ExpressState);//存储查询状态信息
                                }
                            }
                        }
                    }                 
                }
                catch(Exception ex)
                {
                    Log.WriteLog("检测物流信息失败,原因：" + ex.ToString());
                }
                finally
                {                                           
                    if (wait != null)
                    {
                        // The event must be set before the abort below. Thread.Abort raises
                        // ThreadAbortException at once, so code after it never runs.
                        wait.Set();
                    }
                    Thread.CurrentThread.Abort();
                }               
            }
        }

        /// <summary>
        /// 界面传入参数一致或不一致
        /// </summary>
        public bool IsTurn
        {
            get;
            set;
        }

        /// <summary>
        /// 更新物流信息
        /// </summary>
        string UpdateLogisticsMessage(Bill_order order)
        {
            string mgs = string.Empty;
            KdExpressContextResponse context = null;
            //物流信息是否需要重新转换
            bool isStateTurn = false;
            //天天快递(目前)单独处理
            if (order.Logisticscompany.Contains("天天"))
            {
                // When IsTurn is set, this courier gets no lookup at all, so the order falls
                // through to the "查询失败" message below.
                if (!IsTurn)
                {
                    context = KdSDK.GetKdExpressMessage.ExpressMessgeGet(order.Logisticsno, DataConvert.ToString(order.Logisticscompanyid), "desc");

                    if (context == null || context.Data == null || context.Data.Count <= 0)
                    {
                        //查询不到物流信息,查询快递101
                        string company = LogisticsCompanyGetter.GetLogisticsCompanyById(order.Logisticscompanyid);
                        // Fallback lookup by company name when the first service returns nothing.
                        // isStateTurn stays false, so this source's State is used as returned.
                        context = KdSDK.GetKdExpressMessage.KdExpressMessgeGet(order.Logisticsno, company, "desc");
                    }
                    else
                    {
                        // isStateTurn marks a State that must be mapped through
                        // LogisticsStateGetter before the checks below.
                        isStateTurn = true;
                    }
                }
                
            }
             else if (order.Logisticscompany.Contains("申通") || order.Logisticscompany.Contains("中通") ||
                 order.Logisticscompany.Contains("圆通") || order.Logisticscompany.Contains("国通") ||
                 order.Logisticscompany.Contains("优速") || order.Logisticscompany.Contains("天地华宇") ||
                 order.Logisticscompany.Contains("速尔"))
             {          
                 // This courier uses its own lookup call. The others in this group look up the
                 // company with GetLogisticsCompanyByIdNew. Neither path sets isStateTurn.
                 if (order.Logisticscompany.Contains("圆通"))  
                 {
                     context = KdSDK.GetKdExpressMessage.YtoExpressMessgeGet(order.Logisticsno); 
             
                 }
                 else
                 {
                     string company = LogisticsCompanyGetter.GetLogisticsCompanyByIdNew(order.Logisticscompanyid);
                     context = KdSDK.GetKdExpressMessage.ExpressMessgeResponseGet(order.Logisticsno, company);
                 }
            }
            else
            {
                context = KdSDK.GetKdExpressMessage.ExpressMessgeGet(order.Logisticsno, DataConvert.ToString(order.Logisticscompanyid), "desc");
                // Any of these four markers counts as "no data" and triggers the fallback. Under
                // IsTurn the empty result is kept and flagged for state mapping instead.
                if (context == null || context.Message == "暂无物流信息" || context.ErrCode == "100" || context.ErrMessage == "暂无物流信息")
                {
                    if (!IsTurn)
                    {
                        //查询不到物流信息,查询快递101
                        string company = LogisticsCompanyGetter.GetLogisticsCompanyById(order.Logisticscompanyid);
                        context = KdSDK.GetKdExpressMessage.KdExpressMessgeGet(order.Logisticsno, company, "desc");
                    }
                    else
                    {
                        isStateTurn = true;
                    }
                }
                else
                {
                    isStateTurn = true;
                }
            }

            // Only a response with Status other than "0" and at least one Data entry reaches state
            // handling. Because this test already requires Data, the "暂无物流信息" branch inside it
            // cannot be reached.
            if (context != null && context.Status != "0" && context.Data != null && context.Data.Count > 0)
            {
                if (!string.IsNullOrEmpty(context.body))
                {
                    // A 502 from the gateway returns a message that stops this worker. The order
                    // is saved with whatever ExpressState and ExpressMessage it already had.
                    if (context.body.Contains("502 Bad Gateway") ||context.body.Replace(" ","").ToLower().Contains("502badgateway")|| context.ErrCode == "502")
                    {
                        mgs = "服务器错误，请联系客服!";
                        _dao.UpdateLogisticsMessage(order);
                        return mgs;
                    }
                }
                if (isStateTurn)
                {
                    context.State = LogisticsStateGetter.GetStateByLogisticState(DataConvert.ToInt(context.State));
                }

                if (context.Data != null && context.Data.Count > 0)
                {
                    // Data[0] is read as the newest entry, since the fallback asks for "desc"
                    // order. A 签收 text on a state of 2 is promoted to 4.
                    if (context.Data[0].Context.Contains("签收") && DataConvert.ToInt(context.State) == 2)
                    {
                        context.State = "4";
                    }

                    // For in-transit results, the state encodes how many entries the message
                    // holds. One or two entries give state 0 and the last entry. Three entries
                    // give state 7 and the last two. Four or more give state 8 and the last three,
                    // oldest first.
                    if (DataConvert.ToInt(context.State) == 0)
                    {
                        //最后一条
                        if (context.Data.Count >= 1)
                        {
                            order.ExpressState = 0;//(在途
                            order.ExpressMessage = "(在途1)" + context.Data[context.Data.Count - 1].Time + " " + context.Data[context.Data.Count - 1].Context;
                        }

                        //倒数第二条
                        if (context.Data.Count > 2)
                        {
                            order.ExpressState = 7;//(在途
                            order.ExpressMessage = "(在途1)" + context.Data[context.Data.Count - 2].Time + " " + context.Data[context.Data.Count - 2].Context;
                            order.ExpressMessage += "；(在途2)" + context.Data[context.Data.Count - 1].Time + " " + context.Data[context.Data.Count - 1].Context;
                        }

                        //倒数第三条
                        if (context.Data.Count >3)
                        {
                            order.ExpressState = 8;//(在途
                            order.ExpressMessage = "(在途1)" + context.Data[context.Data.Count - 3].Time + " " + context.Data[context.Data.Count - 3].Context;
                            order.ExpressMessage += "；(在途2)" + context.Data[context.Data.Count - 2].Time + " " + context.Data[context.Data.Count - 2].Context;
                            order.ExpressMessage += "；(在途3)" + context.Data[context.Data.Count - 1].Time + " " + context.Data[context.Data.Count - 1].Context;
                        }
                    }
                    else
                    {
                        order.ExpressState = DataConvert.ToInt(context.State);
                        order.ExpressMessage = context.Data[context.Data.Count - 1].Time + " " + context.Data[context.Data.Count - 1].Context;
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(context.ErrMessage))
                    {
                        order.ExpressState = -1;
                        order.ExpressMessage = "获取物流信息出错:" + context.ErrMessage;
                        if (context.ErrMessage.Contains("无权访问"))
                        {
                            // A 无权访问 error is surfaced to the caller as a wrong local clock, which
                            // stops this worker.
                            mgs = "获取物流信息出错:本地时间不是北京时间。请修改本地时间后再进行查询";
                        }
                        Log.WriteLog("获取物流信息出错:" + context.ErrMessage);
                    }
                    else
                    {
                        order.ExpressState = -1;
                        order.ExpressMessage = "暂无物流信息";
                    }
                }
            }
            else if (context != null && !string.IsNullOrEmpty(context.ErrMessage))
            {
                order.ExpressState = -1;
                order.ExpressMessage = "获取物流信息出错:" + context.ErrMessage;
                if (context.ErrMessage.Contains("无权访问"))
                {
                    mgs = "获取物流信息出错:本地时间不是北京时间。请修改本地时间后再进行查询";
                }
                Log.WriteLog("获取物流信息出错:" + context.ErrMessage);
            }
            else
            {
                order.ExpressState = -1;
                order.ExpressMessage = "查询失败，请稍后再进行查询！";
            }

            // Every path except the 502 return saves the order once, with the state and message
            // set above.
            _dao.UpdateLogisticsMessage(order);
            return mgs;
        }




    }
}
