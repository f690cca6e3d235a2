/*
 * Deletes a batch of orders on two background threads and reports progress through events raised
 * on the thread that owns ToolServer.InvokeLabel. DeleteOrderList splits the input by index parity
 * and starts one DeleteOrder worker for each non-empty half. Each worker calls the DAO once per
 * order and advances the shared _curIndex under _lockobj. Every advance raises
 * CheckProgressChanged, and when _curIndex reaches _totalCount UpdateFinished is raised. Stop
 * aborts the threads recorded in _threadList and then raises UpdateFinished itself.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;
using jalrero.SnOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.SnOrderPrint.Service
{
    /// <summary>
    /// 删除订单服务类
    /// </summary>
    public class BatchDeleteOrderListService : IBatchDeleteOrderListService
    {
        /// <summary>
        /// 进度指针
        /// </summary>
        private int _curIndex;

        /// <summary>
        /// 是否在执行
        /// </summary>
        private bool _inExc;

        /// <summary>
        /// 删除总个数
        /// </summary>
        private int _totalCount;

        /// <summary>
        /// 批量删除订单数据层
        /// </summary>
        private IBatchDeleteOrderListDao _deleteOrderListDao;

        #region 构造方法

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="deleteOrderListDao">批量删除订单数据层</param>

        public BatchDeleteOrderListService(IBatchDeleteOrderListDao deleteOrderListDao)
        {
            _deleteOrderListDao = deleteOrderListDao;
        }

        #endregion


        #region 实现接口
        /// <summary>
        /// 删除订单信息
        /// </summary>
        /// <param name="billOrdersList">订单信息列表</param>

        public void DeleteOrderList(IList<Bill_order> billOrdersList)
        {
            // Each run starts with a fresh thread registry and zeroed counters, so counts from an
            // earlier run do not leak into this one.
            _threadList = new Dictionary<int, Thread>();
            _curIndex = 0;
            _totalCount = 0;
            // With nothing to delete, no thread starts and UpdateFinished is raised at once with
            // all counts at zero, giving 共 0 条订单,已删除 0 条，剩余 0条!
            if (billOrdersList == null || billOrdersList.Count < 1)
            {
                FireUpdateFinishedSafe();
                return;
            }

            // Orders are dealt out by index, even positions to orderList1 and odd positions to
            // orderList2. For 5 orders, indices 0, 2 and 4 go to the first list and 1 and 3 to the
            // second. A single order leaves orderList2 empty, so only one thread starts.
            IList<Bill_order> orderList1 = new List<Bill_order>();
            IList<Bill_order> orderList2 = new List<Bill_order>();

            //多线程
            for (int i = 0; i < billOrdersList.Count; i++)
            {
                if (i % 2 == 0)
                {
                    orderList1.Add(billOrdersList[i]);
                }
                if (i % 2 == 1)
                {
                    orderList2.Add(billOrdersList[i]);
                }
            }
            // The total is the whole input rather than a per-thread count, because both workers
            // advance the same _curIndex and completion is detected against this value.
            _totalCount = billOrdersList.Count;
            // The flag must be set before the threads start, since each worker checks it before
            // every order and returns once it is false.
            _inExc = true;

            if (orderList1.Count > 0)
            {
                Thread thread1 = new Thread(DeleteOrder)
                {
                    IsBackground = true
                };
                // Threads are registered by managed id so that Stop can find and abort them later.
                if (!_threadList.ContainsKey(thread1.ManagedThreadId))
                {
                    _threadList.Add(thread1.ManagedThreadId, thread1);
                }
                // The half list is passed as the thread start argument and is cast back to a list
                // in DeleteOrder.
                thread1.Start(orderList1);
            }
            if (orderList2.Count > 0)
            {
                Thread thread2 = new Thread(DeleteOrder)
                {
                    IsBackground = true
                };
                if (!_threadList.ContainsKey(thread2.ManagedThreadId))
                {
                    _threadList.Add(thread2.ManagedThreadId, thread2);
                }
                thread2.Start(orderList2);
            }
        }

        /// <summary>
        /// 强制中断所有线程
        /// </summary>
        public void Stop()
        {
            // An exception while aborting is swallowed and only clears _inExc, so any surviving
            // worker stops at its next per-order check. UpdateFinished is raised after the block
            // either way.
            try
            {
                var keys = new List<int>(_threadList.Keys);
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
                _inExc = false;
            }
            // Stop reports completion itself, which is why DeleteOrder skips its own finished call
            // when it catches a ThreadAbortException.
            FireUpdateFinishedSafe();
        }

        /// <summary>
        /// 获取订单列表
        /// </summary>
        /// <param name="time"></param>
        /// <param name="shopid"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderList(string time, int shopid)
        {
            return _deleteOrderListDao.GetOrderList(time, shopid);
        }

        /// <summary>
        /// 删除订单
        /// </summary>
        /// <param name="order"></param>
        public void DeleteOrder(Object order)
        {
            try
            {
                // The start argument arrives as object. Anything that is not a non-empty list of
                // Bill_order raises UpdateFinished and ends this worker.
                IList<Bill_order> orderList = order as IList<Bill_order>;
                if (orderList == null || orderList.Count < 1)
                {
                    FireUpdateFinishedSafe();
                    return;
                }
                for (int i = 0; i < orderList.Count; i++)
                {
                    // The flag is checked before each order, so clearing it stops a worker between
                    // deletions but not in the middle of one.
                    if (!_inExc) { return; }

                    try
                    {
                        // A failed deletion is logged and the loop moves on, so one bad order does
                        // not stop the rest of this half.
                        _deleteOrderListDao.DeleteOrder(orderList[i]);
                    }
                    catch (Exception exc)
                    {
                        _checkProgressChanged(0, "共 " + 100 + " 条订单" + ",已删除 " + 0 + " 条，剩余 " + 0 + "条!");
                        Log.WriteLog("删除订单" + orderList[i].Id + "失败:" + exc);
                    }
                    // The order is counted whether or not its deletion succeeded, so _curIndex can
                    // still reach _totalCount. The lock serialises both workers' increments
                    // together with the progress event that reads the new value.
                    lock (_lockobj)
                    {
                        _curIndex++;
                        FireProgressChangedSafe();
                    }
                }
            }
            catch (Exception exc)
            {
                // An abort from Stop is not reported here because Stop raises UpdateFinished
                // itself. Other failures raise it so that listeners are not left waiting.
                if (!(exc is ThreadAbortException))
                    FireUpdateFinishedSafe();
                Log.WriteLog("删除订单失败:" + exc);
            }
            finally
            {
                // Runs after a normal finish, after an early return and after an exception, ending
                // the worker by aborting its own thread.
                Thread.CurrentThread.Abort();
            }
        }
        #endregion

        #region 事件

        /// <summary>
        /// Static, so one lock is shared by every instance and serialises progress updates from
        /// both workers.
        /// </summary>
        private static readonly object _lockobj = new object();
        /// <summary>
        /// Static and shared by all instances. DeleteOrderList replaces it with a new dictionary on
        /// every run.
        /// </summary>
        private static Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>();


        private ProgressChanged _checkProgressChanged;
        /// <summary>
        /// 进度改变事件
        /// </summary>
        public event ProgressChanged CheckProgressChanged
        {
            add { _checkProgressChanged = (ProgressChanged)Delegate.Combine(_checkProgressChanged, value); }
            remove { _checkProgressChanged = (ProgressChanged)Delegate.Remove(_checkProgressChanged, value); }
        }
        private delegate void FireProgressChangedDel();


        private void FireProgressChanged()
        {
            if (_checkProgressChanged != null)
            {
                // Example: with 10 orders and 4 processed, the text reads 共 10 条订单,已删除 4 条，剩余 6条!
                _checkProgressChanged(_curIndex, "共 " + _totalCount + " 条订单" + ",已删除 " + _curIndex + " 条，剩余 " + (_totalCount - _curIndex) + "条!");
            }
            // Reaching the total raises UpdateFinished from the same call, so listeners receive
            // the last progress update and then the finished notice.
            if (_curIndex >= _totalCount)
            {
                FireUpdateFinishedSafe();
            }
        }

        private void FireProgressChangedSafe()
        {
            // From a worker thread, Invoke runs the raise on the owning thread and blocks the
            // worker until it returns. On the owning thread, it runs directly.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressChangedDel inv = FireProgressChanged;
                ToolServer.InvokeLabel.Invoke(inv);
            }
            else
            {
                FireProgressChanged();
            }
        }




        private DeleteFinished _updateFinished;
        /// <summary>
        /// 删除完毕事件
        /// </summary>
        public event DeleteFinished UpdateFinished
        {
            add { _updateFinished = (DeleteFinished)Delegate.Combine(_updateFinished, value); }
            remove { _updateFinished = (DeleteFinished)Delegate.Remove(_updateFinished, value); }
        }
        private delegate void FireUpdateFinishedDel();
        private void FireUpdateFinished()
        {
            if (_updateFinished != null)
            {
                // The finished text uses the same counts as progress does. After Stop, the
                // remaining count can be above zero.
                _updateFinished(_curIndex, "共 " + _totalCount + " 条订单" + ",已删除 " + _curIndex + " 条，剩余 " + (_totalCount - _curIndex) + "条!");
            }
        }
        private void FireUpdateFinishedSafe()
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireUpdateFinishedDel inv = FireUpdateFinished;
                ToolServer.InvokeLabel.Invoke(inv);
            }
            else
            {
                FireUpdateFinished();
            }
        }

        #endregion

    }
}
