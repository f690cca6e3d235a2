/*
 * Deletes a list of orders in the background by splitting it by even and odd index and running
 * each half on its own background thread through the delete DAO. Each deletion or failure updates
 * shared counters under a static lock and raises the progress event. The finished event fires once
 * deleted plus failed orders reach the batch total. Events raised from a worker are marshalled to
 * the UI thread through ToolServer.InvokeLabel. Stop aborts the recorded threads and raises the
 * finished event itself, and a cleared _inExc flag makes each worker abort before its next order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using jalrero.VPHOrderPrint.IService;
using jalrero.VPHOrderPrint.IDao;
using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.DbEntity.ViewEntity;
using jalrero.VPHOrderPrint.DbEntity.Enum;
using Renrafen.CommonUtil;

using System.Threading;
using Renrafen.ToolBox.Tool;

namespace jalrero.VPHOrderPrint.Service
{
    public class BatchDeleteOrderService : IBatchDeleteOrderService
    {
        /// <summary>
        /// Static, so it is shared by every instance; it serialises the two workers' counter
        /// updates and progress events.
        /// </summary>
        private static readonly object _lockobj = new object();
        private IBatchDeleteOrderDao _deleteOrderDao;
        /// <summary>
        /// Orders deleted successfully in the current batch; also the value passed to both events.
        /// </summary>
        private int _curIndex = 0;
        /// <summary>
        /// Orders whose DAO call threw; it only feeds the completion test, not the message text.
        /// </summary>
        private int _failCount = 0;
        /// <summary>
        /// When false, a worker aborts itself before deleting its next order; DeleteOrderList sets
        /// it to true before starting any thread.
        /// </summary>
        private bool _inExc = false;
        /// <summary>
        /// Size of the current batch; it stays zero for a null or empty list.
        /// </summary>
        private int _totalCount = 0;

        /// <summary>
        /// Parameterless delegates so the fire methods can be passed to Control.Invoke.
        /// </summary>
        private delegate void FireProgressChangedDel();
        private delegate void FireUpdateFinishedDel();

        /// <summary>
        /// Worker threads of the current batch keyed by ManagedThreadId; Stop reads it to abort
        /// them, and each DeleteOrderList call replaces it.
        /// </summary>
        private static Dictionary<int, Thread> _threadList1 = new Dictionary<int, Thread>();//线程列表字典


        public void DeleteOrderList(IList<Bill_order> billOrdersList)
        {
            // Counters are reset per batch so the completion test in FireProgressChanged only
            // counts this batch.
            _curIndex = 0;
            _failCount = 0;
            _totalCount = 0;
            _threadList1 = new Dictionary<int, Thread>();
            // A null or empty list still raises the finished event, with a count of zero, so a
            // caller waiting for it is released.
            if (billOrdersList == null || billOrdersList.Count < 1)
            {
                FireUpdateFinishedSafe();
                return;
            }

            IList<Bill_order> orders1 = new List<Bill_order>();
            IList<Bill_order> orders2 = new List<Bill_order>();
            // Alternate orders go to the two lists: for five orders, indexes 0, 2 and 4 go to
            // orders1 and indexes 1 and 3 go to orders2.
            for (int i = 0; i < billOrdersList.Count; i++)
            {
                if (i % 2 == 0)
                {
                    orders1.Add(billOrdersList[i]);
                }
                if (i % 2 == 1)
                {
                    orders2.Add(billOrdersList[i]);
                }
            }

            // The total is set before any thread starts, because the completion test reads it on
            // the first progress event.
            _totalCount = billOrdersList.Count;
            _inExc = true;
            Thread thread1,thread2;
            // A one-order list leaves orders2 empty, so only one thread starts.
            if (orders1.Count > 0)
            {
                thread1 = new Thread(new ParameterizedThreadStart(DeleteOrder));
                // The thread is registered before Start so Stop can find it as soon as it runs.
                if (!_threadList1.ContainsKey(thread1.ManagedThreadId))
                {
                    _threadList1.Add(thread1.ManagedThreadId, thread1);
                }
                // Background threads don't keep the process alive after the main window closes.
                thread1.IsBackground = true;
                thread1.Start(orders1);
            }
            if (orders2.Count > 0)
            {
                thread2 = new Thread(new ParameterizedThreadStart(DeleteOrder));
                if (!_threadList1.ContainsKey(thread2.ManagedThreadId))
                {
                    _threadList1.Add(thread2.ManagedThreadId, thread2);
                }
                thread2.IsBackground = true;
                thread2.Start(orders2);
            }

        }

        /// <summary>
        /// 停止删除方法
        /// </summary>
        public void Stop()
        {
            try
            {
                List<int> ids = new List<int>(_threadList1.Keys);
                for (int i = 0; i < ids.Count; i++)
                {
                    if (_threadList1[ids[i]].IsAlive || (_threadList1[ids[i]] != null))
                    {
                        // Abort raises ThreadAbortException in the worker; its catch then skips
                        // the finished event, so Stop raises that event itself below.
                        _threadList1[ids[i]].Abort();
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
        /// 删除订单(线程)
        /// </summary>
        /// <param name="order"></param>
        public void DeleteOrder(object order)
        {
            try
            {
                // The argument is the list handed to Thread.Start; anything that is not an
                // IList<Bill_order>, or an empty list, just raises the finished event.
                IList<Bill_order> orders = order as IList<Bill_order>;
                if (orders == null || orders.Count < 1)
                {
                    FireUpdateFinishedSafe();
                    return;
                }

                foreach (var orderTemp in orders)
                {
                    // The flag is checked between orders, so clearing it stops this worker before
                    // its next DAO call, not during one.
                    if (!_inExc)
                    {
                        System.Threading.Thread.CurrentThread.Abort();
                        return;
                    }
                    try
                    {
                        _deleteOrderDao.DeleteOrder(orderTemp);
                        // Holding the lock keeps the two workers' increments from interleaving, so
                        // each progress event sees consistent counts.
                        lock (_lockobj)
                        {
                            _curIndex++;
                            FireProgressChangedSafe();
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failed order still counts as processed, so completion can be reached.
                        lock (_lockobj)
                        {
                            _failCount++;
                            FireProgressChangedSafe();
                        }
                        Log.WriteLog("删除订单" + orderTemp.Id + "失败:" + ex.ToString());
                    }

                }
            }
            catch (Exception ex)
            {
                // An abort from Stop or from the _inExc check is not a failure, so only other
                // exceptions raise the finished event here.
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
        /// 触发检测完成状态改变事件
        /// </summary>
        private void FireProgressChanged()
        {
            if (CheckProgressChanged != null)
            {
                // Remaining is the total minus successful deletions: with 10 orders and 4 deleted,
                // the message shows 4 deleted and 6 remaining, and failed orders stay in the
                // remaining count.
                CheckProgressChanged(_curIndex, "共 " + _totalCount + " 条订单,已删除 " + _curIndex + " 条，剩余 " + (_totalCount - _curIndex) + "条!");
            }
            // Completion is detected by deleted plus failed orders reaching the total.
            if (_curIndex + _failCount >= _totalCount)
            {
                // With 10 orders, 8 deletions and 2 failures, the tenth progress call reaches 10
                // and raises the finished event.
                FireUpdateFinishedSafe();
            }
        }
        /// <summary>
        /// 安全的触发检测完成状态改变事件
        /// </summary>
        private void FireProgressChangedSafe()
        {
            // Workers call this; when InvokeRequired is true, Invoke runs the event on the label's
            // UI thread and blocks until it returns, so handlers can touch controls.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressChangedDel fire = new FireProgressChangedDel(FireProgressChanged);
                ToolServer.InvokeLabel.Invoke(fire, null);
            }
            else
            {
                FireProgressChanged();
            }
        }
        /// <summary>
        /// 批量检测处理完成事件
        /// </summary>
        private void FireUpdateFinished()
        {
            if (UpdateFinished != null)
            {
                // Carries the same count text as the progress event.
                UpdateFinished(_curIndex, "共 " + _totalCount + " 条订单,已删除 " + _curIndex + " 条，剩余 " + (_totalCount - _curIndex) + "条!");
            }
        }
        /// <summary>
        /// 安全的触发检测完成状态改变事件
        /// </summary>
        private void FireUpdateFinishedSafe()
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireUpdateFinishedDel fire = new FireUpdateFinishedDel(FireUpdateFinished);
                ToolServer.InvokeLabel.Invoke(fire, null);
            }
            else
            {
                FireUpdateFinished();
            }
        }


        /// <summary>
        /// 删除订单的构造方法
        /// </summary>
        /// <param name="deleteOrderDao"></param>
        public BatchDeleteOrderService(IBatchDeleteOrderDao deleteOrderDao)
        {
            _deleteOrderDao = deleteOrderDao;
        }

        /// <summary>
        /// 删除该ID的订单
        /// </summary>
        /// <param name="orderId"></param>
        public void Delete(IList<int> orderCode)
        {
            // A direct synchronous delete by id, separate from the threaded batch, its counters
            // and its events.
            _deleteOrderDao.Delete(orderCode);
        }

        /// <summary>
        /// 检测完成状态改变事件
        /// </summary>
        public event ProgressSelectOrderChanged CheckProgressChanged;
        /// <summary>
        /// 批量检测处理完成事件
        /// </summary>
        public event DeleteSelectOrderFinished UpdateFinished;
    }
}
