/*
 * Deletes a batch of orders in the background by splitting the list by even and odd index across
 * up to two background threads, each of which calls the dao's DeleteOrder once per order. The
 * threads share _curIndex, _totalCount and the _inExc flag, and _curIndex is incremented under a
 * static lock. Each increment raises the progress event, and when the count reaches the total the
 * finished event is raised. Stop aborts the recorded threads and raises the finished event. When
 * either event is raised from another thread, it is marshalled onto the thread that owns
 * ToolServer.InvokeLabel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.SelveFenOrderPrint.DbEntity;
using jalrero.SelveFenOrderPrint.IDao;
using jalrero.SelveFenOrderPrint.IService;
using Renrafen.ToolBox.Tool;
using System.Threading;
using Renrafen.CommonUtil;
using jalrero.SelveFenOrderPrint.Common;

namespace jalrero.SelveFenOrderPrint.Service
{
    /// <summary> 
    /// 批量删除订单列表Service
    /// </summary> 
    public class BatchDeleteOrderListService : IBatchDeleteOrderListService, Renrafen.ToolBox.Common.IServiceBase
    {
        #region 字段

        /// <summary>
        /// 订单列表的数据层处理接口
        /// </summary>
        private IBatchDeleteOrderListDao _deleteOrderListDao;

        /// <summary>
        /// Number of orders processed so far across both worker threads, including deletes that
        /// failed. DeleteOrderList resets it to 0, and it is only incremented inside the lock in
        /// DeleteOrder.
        /// </summary>
        private int _curIndex;
        /// <summary>
        /// Size of the whole batch. It is the total in progress messages and the target at which
        /// the finished event is raised.
        /// </summary>
        private int _totalCount;
        /// <summary>
        /// Run flag checked before each order in DeleteOrder; a worker returns at the next order
        /// once it reads false. DeleteOrderList sets it to true after splitting the list.
        /// </summary>
        private bool _inExc=false;

        #endregion

        #region 构造函数

        public BatchDeleteOrderListService(IBatchDeleteOrderListDao deleteOrderListDao)
        {
            this._deleteOrderListDao = deleteOrderListDao;
        }

        #endregion

        #region 线程锁
        
        //线程锁
        private static readonly object _lockobj = new object();
        //线程集合
        private static Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>();

        #endregion

        #region 进度事件

        /// <summary>
        /// Raised after each order with the processed count and a text giving total, deleted and
        /// remaining orders.
        /// </summary>
        public event ProgressChanged CheckProgressChanged;

        /// <summary>
        /// Parameterless delegate so FireProgressChanged can be passed to
        /// ToolServer.InvokeLabel.Invoke.
        /// </summary>
        delegate void FireProgressChangedDel();

        /// <summary>
        /// Raised when the batch ends, is empty or is stopped, with the same count and text as the
        /// progress event.
        /// </summary>
        public event DeleteFinished UpdateFinished;

        /// <summary>
        /// Parameterless delegate so FireUpdateFinished can be passed to
        /// ToolServer.InvokeLabel.Invoke.
        /// </summary>
        delegate void FireUpdateFinishedDel();

        #endregion

        #region IBatchDeleteOrderListService 成员

        /// <summary>
        /// 删除订单列表
        /// </summary>
        public void DeleteOrderList(IList<Bill_order> billOrdersList)
        {
            // Counters and the thread table are reset on every call, so messages start from zero.
            // A null or empty list raises the finished event at once with 0 of 0.
            _curIndex = 0;
            _totalCount = 0;
            _threadList = new Dictionary<int, Thread>();
            if (billOrdersList == null || billOrdersList.Count < 1)
            {
                FireUpdateFinishedSafe();
                return;
            }
            IList<Bill_order> threadOrderList1 = new List<Bill_order>();
            IList<Bill_order> threadOrderList2 = new List<Bill_order>();

            // Even indexes go to the first list and odd ones to the second. For example, five
            // orders give indexes 0, 2 and 4 to one thread and 1 and 3 to the other.
            for (int i = 0; i < billOrdersList.Count; i++)
            {
                if (i % 2 == 0)
                {
                    threadOrderList1.Add(billOrdersList[i]);
                }
                if (i % 2 == 1)
                {
                    threadOrderList2.Add(billOrdersList[i]);
                }
            }

            // The total and the run flag are set before any thread starts, so the first progress
            // message already shows the full total.
            _totalCount = billOrdersList.Count;
            _inExc = true;

            // A single-order batch leaves the second list empty, so only one thread is started.
            if (threadOrderList1.Count > 0)
            {
                Thread t = new Thread(new ParameterizedThreadStart(DeleteOrder));
                // Each thread is recorded under its managed thread id so Stop can reach it later.
                if (!_threadList.ContainsKey(t.ManagedThreadId))
                {
                    _threadList.Add(t.ManagedThreadId, t);
                }
                // Background threads do not keep the process alive when the application exits.
                t.IsBackground = true;
                t.Start(threadOrderList1);
            }

            if (threadOrderList2.Count > 0)
            {
                Thread t1 = new Thread(new ParameterizedThreadStart(DeleteOrder));
                if (!_threadList.ContainsKey(t1.ManagedThreadId))
                {
                    _threadList.Add(t1.ManagedThreadId, t1);
                }
                t1.IsBackground = true;
                t1.Start(threadOrderList2);
            }
        }

        /// <summary>
        /// Aborts each recorded thread and then raises the finished event. _inExc is cleared only
        /// when the abort loop throws.
        /// </summary>
        public void Stop()
        {
            try
            {
                // The keys are copied into a list first, so the loop reads the dictionary by key
                // instead of enumerating it.
                List<int> uThreadKeys = new List<int>(_threadList.Keys);
                for (int i = 0; i < uThreadKeys.Count; i++)
                {
                    if (_threadList[uThreadKeys[i]].IsAlive || _threadList[uThreadKeys[i]] != null)
                    {
                        _threadList[uThreadKeys[i]].Abort();
                    }
                }
            }
            catch
            {
                _inExc = false;
            }
            FireUpdateFinishedSafe();

        }

        public IList<Bill_order> GetOrderList(string time, int shopid)
        {
            return _deleteOrderListDao.GetOrderList(time, shopid);
        }

        #endregion

        /// <summary>
        /// Thread body. The argument must be an IList&lt;Bill_order&gt;; anything else, or an empty
        /// list, raises the finished event and returns.
        /// </summary>
        public void DeleteOrder(object order)
        {
            try
            {
                IList<Bill_order> dataList = order as IList<Bill_order>;
                if (dataList == null || dataList.Count < 1)
                {
                    FireUpdateFinishedSafe();
                    return;
                }

                for (int i = 0; i < dataList.Count; i++)
                {
                    if (_inExc == false)
                    {
                        return;
                    }
                    // A failure on one order is logged and the loop moves on, so a failed delete
                    // still counts toward progress.
                    try
                    {
                        _deleteOrderListDao.DeleteOrder(dataList[i]);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("删除订单" + dataList[i].Id + "失败:" + ex);
                    }
                    // Both threads share the counter, so the increment and the progress event run
                    // under the static lock. For example, with 5 orders the fifth increment makes
                    // _curIndex 5, and FireProgressChanged then raises the finished event.
                    lock (_lockobj)
                    {
                        _curIndex++;
                        FireProgressChangedSafe();
                    }
                }
            }
            catch (Exception ex)
            {
                // A ThreadAbortException, which Stop's Abort raises in this thread, skips the
                // finished event because Stop raises it itself. Any other error raises it here.
                if (!(ex is ThreadAbortException))
                    FireUpdateFinishedSafe();
                Log.WriteLog("删除订单失败:" + ex);
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// Reports progress and then raises the finished event once the count reaches the total.
        /// For example, total 5 and current 3 give remaining 2 and no finish yet.
        /// </summary>
        private void FireProgressChanged()
        {
            if (CheckProgressChanged != null)
            {
                CheckProgressChanged(_curIndex, "共 " + _totalCount + " 条订单,已删除 " + _curIndex + " 条，剩余 " + (_totalCount - _curIndex) + "条!");
            }
            if (_curIndex >= _totalCount)
            {
                FireUpdateFinishedSafe();
            }
        }
        /// <summary>
        /// From a worker thread InvokeRequired is true, so the call runs synchronously on
        /// InvokeLabel's thread and the worker waits until the handlers return.
        /// </summary>
        private void FireProgressChangedSafe()
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressChangedDel d = new FireProgressChangedDel(FireProgressChanged);
                ToolServer.InvokeLabel.Invoke(d);
            }
            else
            {
                FireProgressChanged();
            }
        }

        private void FireUpdateFinished()
        {
            if (UpdateFinished != null)
            {
                UpdateFinished(_curIndex, "共 " + _totalCount + " 条订单,已删除 " + _curIndex + " 条，剩余 " + (_totalCount - _curIndex) + "条!");
            }
        }
        /// <summary>
        /// Same marshalling as FireProgressChangedSafe, applied to the finished event.
        /// </summary>
        private void FireUpdateFinishedSafe()
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireUpdateFinishedDel d = new FireUpdateFinishedDel(FireUpdateFinished);
                ToolServer.InvokeLabel.Invoke(d);
            }
            else
            {
                FireUpdateFinished();
            }
        }
    }
}
