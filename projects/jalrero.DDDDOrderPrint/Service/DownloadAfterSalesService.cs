/*
 * Downloads after-sales (refund) records on several background threads and reports progress
 * through events. GetOrderTotalResults must run first: it creates the semaphore and `_waits`,
 * resets the counters and the thread registry, and loads shop settings. SaveOrderDetaileByCreate1
 * passes a batch to StartSave, which splits it into up to five groups and starts one SaveOrder
 * thread per group, each with its own ManualResetEvent. It then blocks until every event is set
 * and, for larger batches, pads the pass to five seconds. Each SaveOrder counts records under a
 * lock, raises ProgressChanged, then unregisters itself, frees its semaphore slot and signals its
 * event. Stop clears `_stopThread` and aborts the registered threads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using jalrero.DDDDOrderPrint.IService;
using jalrero.DDDDOrderPrint.IDao;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.DbEntity.ViewEntity;
using jalrero.DDDDOrderPrint.Common;
using Jalrero.OrderCommon.SmsTmp.IService;
using OBLALIA.Response;
using Renrafen.CommonUtil;


namespace jalrero.DDDDOrderPrint.Service
{
    //接口下载工具售后订单
    public class DownloadAfterSalesService : CommonBaseService
    {
        /// <summary>
        /// 订单请求完成
        /// </summary>
        private bool _requestFinish = false;

        /// <summary>
        /// shop对象
        /// </summary>
        private Renrafen.ToolBox.DbEntity.Sys_shop _sysShop;

        /// <summary>
        /// 覆盖
        /// </summary>
        private bool _isCover = false;

        /// <summary>
        /// 归类
        /// </summary>
        private bool _isSort = false;

        #region private members

        /// <summary>
        /// Progress counters shared by all worker threads and changed only inside the `_lockobj`
        /// block in SaveOrder; GetOrderTotalResults resets both to zero.
        /// </summary>
        private int _currentNum = 0;
        private int _falseNum = 0;
        /// <summary>
        /// The lock objects are static, so every instance of this service shares them. `_lockobj`
        /// guards the progress counters, and `_lockThreadCount` guards adds to and removals from
        /// `_threadList`.
        /// </summary>
        private static readonly object _lockobj = new object();
        private static readonly object _lockdowm = new object();
        private static readonly object _lockThreadCount = new object();
        private static readonly object _lockCount = new object();
        /// <summary>
        /// Static registry of worker threads keyed by ManagedThreadId, which Stop reads.
        /// GetOrderTotalResults replaces it with a new dictionary, so threads from an earlier run
        /// drop out of it.
        /// </summary>
        private static Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>();  //线程列表
        /// <summary>
        /// Limits how many SaveOrder threads work at once. It stays null until GetOrderTotalResults
        /// creates it, and SaveOrder calls WaitOne on it.
        /// </summary>
        private System.Threading.Semaphore semaphore = null;//最大  线程数量
        private static Dictionary<string, string> _dicOrderCode = null;  //无评价订单

        /// <summary>
        /// Set to true on initialisation. SaveOrder keeps going only while it is true, and Stop
        /// sets it to false.
        /// </summary>
        private bool _stopThread = false;
        /// <summary>
        /// `_page` is set to 1 on initialisation and is passed unchanged to every ProgressChanged
        /// call.
        /// </summary>
        private int _page;
        private int _pageSize;
        private int _threadCount;
        /// <summary>
        /// Holds one ManualResetEvent per started worker. StartSave appends to it and it is never
        /// cleared between batches, so later waits include earlier handles, which are already set
        /// and return at once.
        /// </summary>
        List<EventWaitHandle> _waits;//线程事件等待组。

        private readonly IDownloadOfPDDDetailDao _downloadOfPDDDetailDao = null;
        private readonly ISmsSendMessageService _smsSendMessageService = null;
        private DownloadMessage _message = new DownloadMessage();

        private IList<string> _orderCode;
        /// <summary>
        /// When true, a worker leaves its loop at the next non-null record without raising an
        /// exception; its finally block still runs.
        /// </summary>
        private bool _isStopDown = false;

        private DateTime _startDownTime;

        private int _tatolRequestCount = 0; //接口请求次数

        private DataTable _sortingDT = new DataTable();

        private bool _isWait = false;
        private int _waitCount = 0;

        #endregion

        #region constructor method

        /// <summary>
        /// Stores the injected DAO and SMS service and registers the DAO with the base service.
        /// </summary>
        public DownloadAfterSalesService(IDownloadOfPDDDetailDao DownloadOfIxvonexOrderDetailDao, ISmsSendMessageService smsSendMessageService)
        {
            this._downloadOfPDDDetailDao = DownloadOfIxvonexOrderDetailDao;
            this._smsSendMessageService = smsSendMessageService;

            this.RegisterDao(this._downloadOfPDDDetailDao);
        }

        #endregion

        #region Private method

        /// <summary>
        /// 控制多线程下载，等待下载线程结束
        /// </summary>
        /// <param name="waits"></param>
        private void WaitAllThreadListClose(List<EventWaitHandle> waits)
        {
            //因为函数WaitHandle.WaitAll()的参数只支持AutoResetEvent数组或ManualResetEvent数组，而且长度不得超过64个元素
            //所以这里把一个大集合里的线程等待句柄分段存到字典中
            //根据waits.count的长度把waits（字典）进行分割并存入Dictionary，把每64个存为一组
            Dictionary<int, List<EventWaitHandle>> dic = new Dictionary<int, List<EventWaitHandle>>();

            // Fewer than 64 handles go straight to one WaitAll in the else branch. With 64 or
            // more, full groups of 64 are built first, then any remainder. For 150 handles:
            // count=2, key 0 holds indexes 0–63, key 1 holds 64–127, and last=22 holds 128–149.
            // Exactly 64 gives one group and no remainder.
            if (waits.Count / 64 > 0)
            {
                int count = waits.Count / 64;  //分多少组
                int last = 0;   //最后剩余

                for (int i = 0; i < count; i++)  //分组
                {
                    List<EventWaitHandle> paiList = new List<EventWaitHandle>();
                    int j = 0;
                    for (int k = (i) * 64; k < (i + 1) * 64; k++)  //组内分数量
                    {
                        paiList.Add(waits[k]);
                        j++;
                    }

                    dic.Add(i, paiList);


                }

                if (waits.Count % 64 > 0)  //余数大于0
                {
                    last = waits.Count - (count) * 64;  //最后一组的项数
                }
                if (last > 0)  //余数大于0
                {
                    List<EventWaitHandle> lastPaiList = new List<EventWaitHandle>();
                    int j = 0;
                    for (int k = 0; k < last; k++)
                    {
                        lastPaiList.Add(waits[(count) * 64 + k]);
                        j++;
                    }
                    // The remainder group goes under key count+1, so key count is never used. The
                    // key value has no effect, because the loop below waits on every group.
                    dic.Add(count + 1, lastPaiList);

                }

                foreach (KeyValuePair<int, List<EventWaitHandle>> p in dic)  //遍历字典
                {
                    if (p.Value.Count > 0)  //线程数大于0的时候
                    {

                        // WaitAll blocks until every handle in this group is set. Groups are
                        // waited one after another, so the method returns only after every handle
                        // in the list has been signalled.
                        WaitHandle.WaitAll(p.Value.ToArray());
                    }
                }

            }
            else
            {
                // The caller calls this only when `_waits` is non-empty, so this array has at
                // least one element.
                WaitHandle.WaitAll(waits.ToArray());
            }
        }

        /// <summary>
        /// 分组保存订单，并等待保存线程结束
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <param name="refundList"></param>
        /// <returns></returns>
        private DownloadMessage SaveOrderDetaileByCreate1(OrderConditionEntity orderConditionEntity,
            IList<RefundIncrement> refundList)

        {
            // StartSave fills in IsOk and TotalResults on this fresh message.
            DownloadMessage message = new DownloadMessage();
            #region 保存订单
            // Taken before any worker starts; the five-second pacing below is measured from here.
            DateTime lastDate = DateTime.Now;

           

            // StartSave adds to the static `_threadList` while holding this lock. A worker that
            // finishes early blocks in its finally on the same lock until every thread of the
            // batch is registered.
            lock (_lockThreadCount)
            {
                StartSave(refundList, ref message);
            }

            /*
             线程保存*/
            bool bz = true;
            // Batches under 100 records skip the five-second pacing below.
            if (refundList.Count < 100)
            {
                bz = false;
            }

           
            //当所有分组的线程执行完毕
            if (_waits.Count > 0)
            {
                // Blocks until every worker of this batch, and any earlier ones still in `_waits`,
                // has set its event.
                WaitAllThreadListClose(_waits);
            }
            DateTime newDate = DateTime.Now;


            TimeSpan ts = newDate - lastDate;
            double cha = ts.TotalSeconds;

            // Number of whole five-second blocks already used, by integer division. For example,
            // 12.7 s gives 12 / 5 = 2.
            int fden = DataConvert.ToInt(Math.Floor(cha)) / 5;
            // Pacing applies only when the pass took under 5 s, `_requestFinish` is false and the
            // batch had 100 or more records. Because cha < 5, fden is 0 before the increment, so
            // the target is always lastDate + 5 s. For example, cha = 3.2 gives a sleep of about
            // 1.8 s.
            if (cha < 5 && !_requestFinish)
            {
                if (bz == true)
                {
                    fden++;
                    DateTime xtime = lastDate.AddSeconds(fden * 5);
                    TimeSpan chatime = xtime - newDate;
                    Thread.Sleep(chatime);
                }
            }
            #endregion
            // TotalResults equals the batch size, or 0 for a null or empty batch.
            return message;
        }

        /// <summary>
        /// 把订单分组，然后分别创建线程进行并发下载
        /// </summary>
        /// <param name="refundList"></param>
        /// <param name="message"></param>
        private void StartSave(IList<RefundIncrement> refundList, ref DownloadMessage message)
        {
            // IsOk is set to true up front; nothing in this method sets it to false.
            message.IsOk = true;
            if (refundList != null && refundList.Count > 0)
            {

                IList<RefundIncrement> order1 = new List<RefundIncrement>();
                IList<RefundIncrement> order2 = new List<RefundIncrement>();
                IList<RefundIncrement> order3 = new List<RefundIncrement>();
                IList<RefundIncrement> order4 = new List<RefundIncrement>();
                IList<RefundIncrement> order5 = new List<RefundIncrement>();

                // Above 20 records, records are dealt round-robin by index mod 5. With 23 records,
                // groups one to three get 5 each (for example, indexes 0, 5, 10, 15, 20 go to
                // group one) and groups four and five get 4 each.
                if (refundList.Count > 20)
                {
                    for (int i = 0; i < refundList.Count; i++)
                    {
                        if (i % 5 == 0)
                        {
                            order1.Add(refundList[i]);
                        }
                        else if (i % 5 == 1)
                        {
                            order2.Add(refundList[i]);
                        }
                        else if (i % 5 == 2)
                        {
                            order3.Add(refundList[i]);
                        }
                        else if (i % 5 == 3)
                        {
                            order4.Add(refundList[i]);
                        }
                        else
                        {
                            order5.Add(refundList[i]);
                        }
                    }

                }
                else
                {

                    // With 20 or fewer records, everything goes to a single thread, and order1 is
                    // the caller's own list rather than a copy.
                    order1 = refundList;

                }

                // Each non-empty group gets an unsignalled event, added to `_waits` before its
                // thread starts so the caller's wait covers it. The thread receives a one-entry
                // dictionary mapping that event to its group.
                if (order1 != null && order1.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<RefundIncrement>> dicEwhorder = new Dictionary<EventWaitHandle, IList<RefundIncrement>>();
                    EventWaitHandle _threadEndEvent = new ManualResetEvent(false);//线程等待事件
                    _waits.Add(_threadEndEvent);
                    var threadStart1 = new Thread(SaveOrder);
                    threadStart1.IsBackground = true;
                    dicEwhorder.Add(_threadEndEvent, order1);
                    threadStart1.Start(dicEwhorder);
                    // Registration happens after Start, while StartSave runs under
                    // `_lockThreadCount`, so the worker cannot remove itself before it is added.
                    // The ContainsKey check avoids a duplicate-key exception if a thread id is
                    // reused.
                    if (!_threadList.ContainsKey(threadStart1.ManagedThreadId))
                    {
                        _threadList.Add(threadStart1.ManagedThreadId, threadStart1);
                    }
                    // TotalResults adds up the group sizes, so after all five blocks it equals
                    // refundList.Count.
                    message.TotalResults += order1.Count;
                }

                // Groups two to five repeat group one's steps.
                if (order2 != null && order2.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<RefundIncrement>> dicEwhorder = new Dictionary<EventWaitHandle, IList<RefundIncrement> >();
                    EventWaitHandle _threadEndEvent = new ManualResetEvent(false);//线程等待事件
                    _waits.Add(_threadEndEvent);
                    var threadStart1 = new Thread(SaveOrder);
                    threadStart1.IsBackground = true;
                    dicEwhorder.Add(_threadEndEvent, order2);
                    threadStart1.Start(dicEwhorder);
                    if (!_threadList.ContainsKey(threadStart1.ManagedThreadId))
                    {
                        _threadList.Add(threadStart1.ManagedThreadId, threadStart1);
                    }

                    message.TotalResults += order2.Count;
                }
                if (order3 != null && order3.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<RefundIncrement>> dicEwhorder = new Dictionary<EventWaitHandle, IList<RefundIncrement>>();
                    EventWaitHandle _threadEndEvent = new ManualResetEvent(false);//线程等待事件
                    _waits.Add(_threadEndEvent);
                    var threadStart1 = new Thread(SaveOrder);
                    threadStart1.IsBackground = true;
                    dicEwhorder.Add(_threadEndEvent, order3);
                    threadStart1.Start(dicEwhorder);
                    if (!_threadList.ContainsKey(threadStart1.ManagedThreadId))
                    {
                        _threadList.Add(threadStart1.ManagedThreadId, threadStart1);
                    }

                    message.TotalResults += order3.Count;
                }
                if (order4 != null && order4.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<RefundIncrement>> dicEwhorder = new Dictionary<EventWaitHandle, IList<RefundIncrement>>();
                    EventWaitHandle _threadEndEvent = new ManualResetEvent(false);//线程等待事件
                    _waits.Add(_threadEndEvent);
                    var threadStart1 = new Thread(SaveOrder);
                    threadStart1.IsBackground = true;
                    dicEwhorder.Add(_threadEndEvent, order4);
                    threadStart1.Start(dicEwhorder);
                    if (!_threadList.ContainsKey(threadStart1.ManagedThreadId))
                    {
                        _threadList.Add(threadStart1.ManagedThreadId, threadStart1);
                    }

                    message.TotalResults += order4.Count;
                }
                if (order5 != null && order5.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<RefundIncrement>> dicEwhorder = new Dictionary<EventWaitHandle, IList<RefundIncrement>>();
                    EventWaitHandle _threadEndEvent = new ManualResetEvent(false);//线程等待事件
                    _waits.Add(_threadEndEvent);
                    var threadStart1 = new Thread(SaveOrder);
                    threadStart1.IsBackground = true;
                    dicEwhorder.Add(_threadEndEvent, order5);
                    threadStart1.Start(dicEwhorder);
                    if (!_threadList.ContainsKey(threadStart1.ManagedThreadId))
                    {
                        _threadList.Add(threadStart1.ManagedThreadId, threadStart1);
                    }

                    message.TotalResults += order5.Count;
                }
            }
            else
            {
                // A null or empty list starts no threads and leaves `_waits` unchanged.
                message.TotalResults = 0;
            }
        }


        /// <summary>
        /// Uses the same five-way split and one-thread-per-group start as the overload above, for a
        /// list of order-code strings. Here message is a reference passed by value, so the caller
        /// sees the changes.
        /// </summary>
        private void StartSave(IList<String> orderList, DownloadMessage message)
        {
            message.IsOk = true;
            if (orderList != null && orderList.Count > 0)
            {

                IList<string> order1 = new List<string>();
                IList<string> order2 = new List<string>();
                IList<string> order3 = new List<string>();
                IList<string> order4 = new List<string>();
                IList<string> order5 = new List<string>();

                if (orderList.Count > 20)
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
                        else
                        {
                            order5.Add(orderList[i]);
                        }
                    }

                }
                else
                {

                    order1 = orderList;

                }

                if (order1 != null && order1.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<string>> dicEwhorder = new Dictionary<EventWaitHandle,  IList<string>>();
                    EventWaitHandle _threadEndEvent = new ManualResetEvent(false);//线程等待事件
                    _waits.Add(_threadEndEvent);
                    var threadStart1 = new Thread(SaveOrder);
                    threadStart1.IsBackground = true;
                    dicEwhorder.Add(_threadEndEvent, order1);
                    threadStart1.Start(dicEwhorder);
                    if (!_threadList.ContainsKey(threadStart1.ManagedThreadId))
                    {
                        _threadList.Add(threadStart1.ManagedThreadId, threadStart1);
                    }
                    message.TotalResults += order1.Count;
                }

                if (order2 != null && order2.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<string>> dicEwhorder = new Dictionary<EventWaitHandle,  IList<string>>();
                    EventWaitHandle _threadEndEvent = new ManualResetEvent(false);//线程等待事件
                    _waits.Add(_threadEndEvent);
                    var threadStart1 = new Thread(SaveOrder);
                    threadStart1.IsBackground = true;
                    dicEwhorder.Add(_threadEndEvent, order2);
                    threadStart1.Start(dicEwhorder);
                    if (!_threadList.ContainsKey(threadStart1.ManagedThreadId))
                    {
                        _threadList.Add(threadStart1.ManagedThreadId, threadStart1);
                    }

                    message.TotalResults += order2.Count;
                }
                if (order3 != null && order3.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<string>> dicEwhorder = new Dictionary<EventWaitHandle,  IList<string>>();
                    EventWaitHandle _threadEndEvent = new ManualResetEvent(false);//线程等待事件
                    _waits.Add(_threadEndEvent);
                    var threadStart1 = new Thread(SaveOrder);
                    threadStart1.IsBackground = true;
                    dicEwhorder.Add(_threadEndEvent, order3);
                    threadStart1.Start(dicEwhorder);
                    if (!_threadList.ContainsKey(threadStart1.ManagedThreadId))
                    {
                        _threadList.Add(threadStart1.ManagedThreadId, threadStart1);
                    }

                    message.TotalResults += order3.Count;
                }
                if (order4 != null && order4.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<string>> dicEwhorder = new Dictionary<EventWaitHandle,  IList<string>>();
                    EventWaitHandle _threadEndEvent = new ManualResetEvent(false);//线程等待事件
                    _waits.Add(_threadEndEvent);
                    var threadStart1 = new Thread(SaveOrder);
                    threadStart1.IsBackground = true;
                    dicEwhorder.Add(_threadEndEvent, order4);
                    threadStart1.Start(dicEwhorder);
                    if (!_threadList.ContainsKey(threadStart1.ManagedThreadId))
                    {
                        _threadList.Add(threadStart1.ManagedThreadId, threadStart1);
                    }

                    message.TotalResults += order4.Count;
                }
                if (order5 != null && order5.Count > 0)
                {
                    Dictionary<EventWaitHandle, IList<string>> dicEwhorder = new Dictionary<EventWaitHandle,  IList<string>>();
                    EventWaitHandle _threadEndEvent = new ManualResetEvent(false);//线程等待事件
                    _waits.Add(_threadEndEvent);
                    var threadStart1 = new Thread(SaveOrder);
                    threadStart1.IsBackground = true;
                    dicEwhorder.Add(_threadEndEvent, order5);
                    threadStart1.Start(dicEwhorder);
                    if (!_threadList.ContainsKey(threadStart1.ManagedThreadId))
                    {
                        _threadList.Add(threadStart1.ManagedThreadId, threadStart1);
                    }

                    message.TotalResults += order5.Count;
                }
            }
            else
            {
                message.TotalResults = 0;
            }
        }


        /// <summary>
        /// 开线程处理每组订单并统计进度  参数为订单集合
        /// </summary>
        /// <param name="dicEwhorder"></param>
        private void SaveOrder(object dicEwhorder)
        {
            // Blocks until a slot is free, so at most DEFAULTTHREADCOUNT workers run the loop at
            // once; the finally block releases the slot. With 8 processors that is 18 slots.
            semaphore.WaitOne();  //获取当前线程的权利  如果最大线程数减获取的线程数量  等于0的时候，跟紧下面进行等待处理
            // Expects the one-entry dictionary built by the RefundIncrement overload of StartSave.
            Dictionary<EventWaitHandle, IList<RefundIncrement>> oneDicEwhOrder = (Dictionary<EventWaitHandle, IList<RefundIncrement>>)dicEwhorder;
            foreach (KeyValuePair<EventWaitHandle, IList<RefundIncrement>> p in oneDicEwhOrder)
            {

                IList<RefundIncrement> order = p.Value;
               

                try
                {
                    #region 遍历订单保存
                    foreach (RefundIncrement ocl1 in order)
                    {
                        // Once Stop has cleared `_stopThread`, the worker aborts itself at its
                        // next record. The catch below logs the resulting exception, and the
                        // finally still runs, so the event is set and the caller's wait can end.
                        if (!_stopThread)
                        {
                            Thread.CurrentThread.Abort();
                            break;
                        }
                        // Null entries are skipped and not counted.
                        if (ocl1 != null)
                        {
                            bool isSaveSuccessed = false;
                            //订单已放弃
                            if (_isStopDown)
                            {
                                break;
                            }
                            else
                            {
                                #region 用作进度条的统计
                                // The counter update and the event call sit in one lock, so each
                                // ProgressChanged call sees numbers that no other worker has
                                // changed mid-update. Handlers run on this worker thread while the
                                // lock is held.
                                lock (_lockobj)
                                {
                                    _currentNum++;
                                    if (!isSaveSuccessed)
                                    {
                                        _falseNum++;
                                    }
                                    try
                                    {
                                        // The arguments are page, page size, processed count, and
                                        // processed count minus failure count, plus a text holding
                                        // the running count.
                                        FireProgressChanged(_page, _pageSize, _currentNum, (_currentNum - _falseNum), "已下载" + _currentNum + "个订单");
                                    }
                                    catch (Exception ex)
                                    {
                                        // A failing subscriber is logged and ignored, so the loop
                                        // carries on.
                                        Renrafen.CommonUtil.Log.WriteLog("更新进度条信息出错，原因：" + ex);
                                    }

                                }
                                #endregion
                            }
                        }

                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    // Any other exception ends only this group's loop, after logging; other groups
                    // keep running.
                    Renrafen.CommonUtil.Log.WriteLog("保存订单失败,原因：" + ex.ToString());
                }
                finally
                {

                    // Removes the entry under the same lock that the starting thread holds while
                    // adding to the dictionary.
                    lock (_lockThreadCount)
                    {
                        _threadList.Remove(Thread.CurrentThread.ManagedThreadId);//移除线程
                    }
            
                    // The slot is freed before the event is set, so a thread waiting on the
                    // semaphore can proceed before the caller wakes.
                    semaphore.Release();
                    // Signals this group's event in `_waits`; this is what releases
                    // WaitAllThreadListClose.
                    p.Key.Set();
                    Thread.CurrentThread.Abort();
                }
            }
            

        }
#endregion

        /// <summary>
        /// 外部接口调用线程停止按钮
        /// </summary>
        public void Stop()
        {
            // Running workers notice this at their next record and abort themselves.
            _stopThread = false;
            try
            {
                // Takes a copy of the keys so that workers removing themselves do not break the
                // loop.
                List<int> keys = new List<int>(_threadList.Keys);
                // The keys are copied first; any exception during the loop ends it and is
                // swallowed by the catch below.
                for (int i = 0; i < keys.Count; i++)
                {
                    if (_threadList[keys[i]].IsAlive || _threadList[keys[i]] != null)
                    {
                        _threadList[keys[i]].Abort();
                    }
                }
            }
            catch
            {
                // `_stopThread` stays false after an error, so workers still stop at their next
                // record.
                _stopThread = false;
            }
        }


        /// <summary>
        /// 获取订单总数
        /// </summary>
        /// <param name="orderConditionEntity">下载条件</param>
        /// <returns>服务器消息</returns>
        public DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity)
        {

            // Twice the processor count plus two, with a floor of 5. One processor gives 4, raised
            // to 5; four processors give 10.
            int DEFAULTTHREADCOUNT = System.Environment.ProcessorCount * 2 + 2;   //默认下载线程数量
            if (DEFAULTTHREADCOUNT < 5)
            {
                DEFAULTTHREADCOUNT = 5;
            }


            #region 数据初始化

            // The initial and maximum counts are equal, so every slot starts free. Each call
            // replaces the semaphore.
            semaphore = new System.Threading.Semaphore(DEFAULTTHREADCOUNT, DEFAULTTHREADCOUNT);
            _requestFinish = false;
            _isStopDown = false;
            _currentNum = 0;
            _falseNum = 0;
            // Must be true before any worker starts, or SaveOrder aborts on its first record.
            _stopThread = true;
            _page = 1;
            _tatolRequestCount = 0;
            _startDownTime = DateTime.Now;
            _threadCount = 0;
            // These new collections must exist before SaveOrderDetaileByCreate1, which adds to
            // `_waits` and waits on it.
            _threadList = new Dictionary<int, Thread>();
            _waits = new List<EventWaitHandle>();
            // Loads the shop record for the requested ShopId and stores it in `_sysShop`.
            Renrafen.ToolBox.DbEntity.Sys_shop _shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(orderConditionEntity.ShopId);
            _sysShop = _shop;
            // Copies the cover and sort options from the download conditions.
            _isCover = orderConditionEntity.IsCoverProperty;
            _isSort = orderConditionEntity.IsSortProperty;
            _orderCode = new List<string>();

            _isWait = false;
            _waitCount = 0;

            DownloadMessage message = null;

            #endregion

            // message is still null here, so this method returns null.
            return message;
        }

        public string ToolCode { get; set; }


        #region event
        /// <summary>
        /// Add and remove lock on this and rebuild the delegate chain, so concurrent subscriptions
        /// do not lose handlers.
        /// </summary>
        private DownloadDetailProgressChanged _progressChanged;
        public event DownloadDetailProgressChanged ProgressChanged
        {
            add
            {
                lock (this)
                {
                    _progressChanged = (DownloadDetailProgressChanged)Delegate.Combine(_progressChanged, value);
                }
            }
            remove
            {
                lock (this)
                {
                    _progressChanged = (DownloadDetailProgressChanged)Delegate.Remove(_progressChanged, value);
                }
            }
        }

        private DownloadOrderEnded _downloadEnded;
        public event DownloadOrderEnded DownloadEnded
        {
            add
            {
                lock (this)
                {
                    _downloadEnded = (DownloadOrderEnded)Delegate.Combine(_downloadEnded, value);
                }
            }
            remove
            {
                lock (this)
                {
                    _downloadEnded = (DownloadOrderEnded)Delegate.Remove(_downloadEnded, value);
                }
            }
        }

        private InitProgressBar _initProgressBared;
        public event InitProgressBar InitProgressBared
        {
            add
            {
                lock (this)
                {
                    _initProgressBared = (InitProgressBar)Delegate.Combine(_initProgressBared, value);
                }
            }
            remove
            {
                lock (this)
                {
                    _initProgressBared = (InitProgressBar)Delegate.Remove(_initProgressBared, value);
                }
            }
        }

        /// <summary>
        /// Each Fire method calls its delegate only when it has subscribers. ProgressChanged is
        /// raised on worker threads.
        /// </summary>
        private void FireProgressChanged(int page, int pageSize, int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            if (_progressChanged != null)
                _progressChanged(page, pageSize, downloadedCount, sucCount, downloadProgressInfo);
        }

        private void FireDownloadEnded(DownloadMessage message, int failCount)
        {
            if (_downloadEnded != null)
                _downloadEnded(message, failCount);
        }

        private void FireInitProgessBared(int count)
        {
            if (_initProgressBared != null)
                _initProgressBared(count);
        }
        #endregion
    }
}
