/*
 * Deletes a batch of orders in the background. The list is split by alternating index into two
 * parts, and each part runs DeleteOrder on its own background thread, sending orders to the DAO
 * one at a time. Both workers share _curIndex, _totalCount and _inExc, and raise
 * CheckProgressChanged after each order and UpdateFinished once the counter reaches the total.
 * Both events are marshalled through ToolServer.InvokeLabel when InvokeRequired is true. Handlers
 * should be attached before DeleteOrderList, and Stop aborts the threads recorded by the latest
 * call.
 */
using System;
using System.Collections.Generic;
using jalrero.AmazonOrderPrint.IService;
using jalrero.AmazonOrderPrint.IDao;
using jalrero.AmazonOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using System.Threading;
using Renrafen.ToolBox.Tool;


namespace jalrero.AmazonOrderPrint.Service
{
    public class BatchDeleteOrderListService : IBatchDeleteOrderListService
    {
        //线程锁基础对象
        private static readonly object _lockobj = new object();
        //线程
        private static Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>();
        //委托
        private delegate void FireProgressChangedDel();
        private delegate void FireUpdateFinishedDel();

        /// <summary>
        /// Used by GetOrderList for the query and by the worker threads for each single-order
        /// delete.
        /// </summary>
        private IBatchDeleteOrderListDao _deleteOrderListDao;

        //已处理数量
        int _curIndex = 0;
        //当前线程是否正常
        bool _inExc = false;
        //总数量
        int _totalCount = 0;

        /// <param name="deleteOrderListDao">依赖注入</param>
        public BatchDeleteOrderListService(IBatchDeleteOrderListDao deleteOrderListDao)
        {
            _deleteOrderListDao = deleteOrderListDao;
        }


        /// <summary>
        /// 批量删除订单
        /// </summary>
        /// <param name="billOrdersList"></param>
        public void DeleteOrderList(IList<Bill_order> billOrdersList)
        {
            // Counters and the thread table are reset on every call, so a second call while
            // workers still run restarts the count and leaves the older threads out of what Stop
            // sees.
            _curIndex = 0;
            _totalCount = 0;
            _threadList = new Dictionary<int, Thread>();
            // Null or empty input starts no thread and raises UpdateFinished right away with 0
            // deleted out of 0.
            if (billOrdersList == null || billOrdersList.Count < 1)
            {
                FireUpdateFinishedSafe();
                return;
            }

            IList<Bill_order> billOrdersList_1 = new List<Bill_order>();
            IList<Bill_order> billOrdersList_2 = new List<Bill_order>();

            // Even indexes go to the first list and odd ones to the second; with 5 orders, indexes
            // 0, 2, 4 and 1, 3.
            for (int i = 0; i < billOrdersList.Count; i++)// 拆分为两份
            {
                if ((i % 2) == 0)
                {
                    billOrdersList_1.Add(billOrdersList[i]);
                }
                if ((i % 2) == 1)
                {
                    billOrdersList_2.Add(billOrdersList[i]);
                }
            }
            _totalCount = billOrdersList.Count;
            // Workers check this flag before each order and return as soon as it is false.
            _inExc = true;
            // With a single order the second list is empty and only one thread is started.
            if (billOrdersList_1.Count > 0)
            {
                Thread fireThread = new Thread(new ParameterizedThreadStart(DeleteOrder));
                // ManagedThreadId is assigned when the Thread object is built, so the thread can
                // be recorded before Start.
                if (!_threadList.ContainsKey(fireThread.ManagedThreadId))
                    _threadList.Add(fireThread.ManagedThreadId, fireThread);
                fireThread.IsBackground = true;
                fireThread.Start(billOrdersList_1);
            }
            if (billOrdersList_2.Count > 0)
            {
                Thread fireThread2 = new Thread(new ParameterizedThreadStart(DeleteOrder));
                if (!_threadList.ContainsKey(fireThread2.ManagedThreadId))
                    _threadList.Add(fireThread2.ManagedThreadId, fireThread2);
                fireThread2.IsBackground = true;
                fireThread2.Start(billOrdersList_2);
            }
        }

        public void Stop()
        {
            try
            {
                List<int> list = new List<int>(_threadList.Keys);
                for (int i = 0; i < list.Count; i++)
                {
                    if (_threadList[list[i]].IsAlive || _threadList[list[i]] != null)
                    {
                        // Abort raises ThreadAbortException in the worker, and DeleteOrder's outer
                        // catch logs it without raising UpdateFinished.
                        _threadList[list[i]].Abort();
                    }
                }
            }
            catch
            {
                _inExc = false;
            }
            FireUpdateFinishedSafe();
        }

        /// <summary>
        /// 获取指定时间指定网店的订单数据
        /// </summary>
        /// <param name="time">时间</param>
        /// <param name="shopid">网店Id</param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderList(string time, int shopid)
        {
            return _deleteOrderListDao.GetOrderList(time, shopid);

        }
        /// <summary>
        /// 删除订单
        /// </summary>
        /// <param name="order"></param>
        public void DeleteOrder(object order)
        {
            try
            {
                // The thread argument arrives as object; anything that is not an IList<Bill_order>
                // becomes null and takes the empty path below.
                IList<Bill_order> orders = order as IList<Bill_order>;
                if (orders == null || orders.Count < 1)//线程结束三步走 1 事件   2 事件  3 退出当前线程
                {
                    FireUpdateFinishedSafe();
                    return;
                }
                for (int i = 0; i < orders.Count; i++)
                {
                    if (!_inExc)//用于记录当前线程是否正常
                    {
                        return;
                    }
                    try
                    {
                        // Orders are deleted one per DAO call; a failure is logged with the order
                        // Id and the loop goes on to the next order.
                        _deleteOrderListDao.DeleteOrder(orders[i]);
                    }
                    catch (Exception ex)
                    {
                        if (CheckProgressChanged != null)
                            FireProgressChangedSafe();
                        Log.WriteLog("删除订单" + orders[i].Id + "失败:" + ex);
                    }
                    // The counter rises for failed deletes as well, so it counts processed orders;
                    // the lock keeps the two workers from losing increments, and progress is
                    // raised while it is held.
                    lock (_lockobj)
                    {
                        _curIndex++;
                        FireProgressChangedSafe();
                    }
                }
            }
            catch (Exception ex)
            {
                // An abort from Stop skips UpdateFinished here because Stop raises it itself; any
                // other error raises it from this worker before logging.
                if (!(ex is ThreadAbortException))
                    FireUpdateFinishedSafe();
                Log.WriteLog("删除订单失败:" + ex);
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }

        private void FireProgressChanged()
        {
            if (CheckProgressChanged != null)
            {
                // With 5 orders and 3 processed, the handler gets 3 and the text 共 5 条订单,已删除 3
                // 条，剩余 2条!.
                CheckProgressChanged
                    (_curIndex, "共 " + _totalCount + " 条订单,已删除 " + _curIndex + " 条，剩余 " + (_totalCount - _curIndex) + "条!");
            }
            // The call that sees the counter at or past the total also raises UpdateFinished.
            if (_curIndex >= _totalCount)
            {
                FireUpdateFinishedSafe();
            }
        }

        private void FireProgressChangedSafe()
        {
            // On a worker thread InvokeRequired is true, so Invoke runs FireProgressChanged on the
            // label's owning thread and the worker waits for it to finish.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                //主要是调用启动线程的调用者，然后子线程注册，然后返回，调用者因此有机会再重新启动线程
                //为执行委托创建另外一个线程
                FireProgressChangedDel fireDel = new FireProgressChangedDel(FireProgressChanged);
                ToolServer.InvokeLabel.Invoke(fireDel);
                return;
            }
            FireProgressChanged();
        }

        private void FireUpdateFinished()
        {
            if (UpdateFinished != null)
            {
                UpdateFinished
                    (_curIndex, "共 " + _totalCount + " 条订单,已删除 " + _curIndex + " 条，剩余 " + (_totalCount - _curIndex) + "条!");
            }
        }

        private void FireUpdateFinishedSafe()
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                //主要是调用启动线程的调用者，然后子线程注册，然后返回，调用者因此有机会再重新启动线程
                //为执行委托创建另外一个线程
                FireUpdateFinishedDel fireDel = new FireUpdateFinishedDel(FireUpdateFinished);
                ToolServer.InvokeLabel.Invoke(fireDel);

                return;
            }
            FireUpdateFinished();
        }

        public event ProgressChanged CheckProgressChanged;

        public event DeleteFinished UpdateFinished;
    }
}
