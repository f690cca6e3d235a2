/*
 * Deletes a batch of orders on two background threads, splitting the input by even and odd
 * positions so that each thread hands its share to the delete DAO one order at a time. Both
 * workers bump a shared counter under a static lock and report progress through
 * CheckProgressChanged, and the worker that brings the counter up to the total raises
 * UpdateFinished. Events raised from a worker are marshalled onto the UI thread through
 * ToolServer.InvokeLabel. Stop aborts the recorded threads and then raises UpdateFinished, while
 * _inExc is the flag each worker checks before every order.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.CCJOrderPrint.DbEntity;
using jalrero.CCJOrderPrint.IDao;
using jalrero.CCJOrderPrint.IService;

namespace jalrero.CCJOrderPrint.Service
{
    public class BatchDeleteOrderListService : IBatchDeleteOrderListService, IServiceBase
    {
        /// <summary>
        /// Orders processed so far across both workers, whether the delete worked or not; it is
        /// incremented only inside the lock on _lockobj and compared with _totalCount to decide
        /// when the batch is done.
        /// </summary>
        private int _curIndex;
        /// <summary>
        /// Set true when a batch starts; each worker reads it before every order and returns once
        /// it is false.
        /// </summary>
        private bool _inExc;
        /// <summary>
        /// Number of orders in the current batch; it stays 0 for an empty or null input.
        /// </summary>
        private int _totalCount;
        private IBatchDeleteOrderListDao _deleteOrderListDao;
        private delegate void FireProgressChangedDel();
        private delegate void FireUpdateFinishedDel();

        /// <summary>
        /// Static, so the lock is shared by every instance of this service and by both worker
        /// threads.
        /// </summary>
        private static readonly object _lockobj = new object();
        /// <summary>
        /// Worker threads keyed by ManagedThreadId so Stop can reach them; DeleteOrderList replaces
        /// the dictionary at the start of each batch.
        /// </summary>
        private static Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>();

        public BatchDeleteOrderListService(IBatchDeleteOrderListDao deleteOrderListDao)
        {
            _deleteOrderListDao = deleteOrderListDao;
        }

        public void DeleteOrderList(IList<Bill_order> billOrdersList)
        {
            // Counters are reset so the progress text for this batch starts from zero.
            _curIndex = 0;
            _totalCount = 0;
            _threadList = new Dictionary<int, Thread>();

            // A null or empty list ends at once, with UpdateFinished reporting 0 of 0.
            if (billOrdersList == null || billOrdersList.Count < 1)
            {
                this.FireUpdateFinishedSafe();
                return;
            }

            //奇偶数分组的列表
            IList<Bill_order> listOne = new List<Bill_order>();

            IList<Bill_order> listTwo = new List<Bill_order>();

            // Even indexes go to listOne and odd indexes to listTwo; for example, five orders send
            // indexes 0, 2 and 4 to the first thread and 1 and 3 to the second.
            for (int i = 0; i < billOrdersList.Count; i++)
            {
                if (i % 2 == 0)
                {
                    listOne.Add(billOrdersList[i]);
                }
                if (i % 2 == 1)
                {
                    listTwo.Add(billOrdersList[i]);
                }
            }

            // The total is set before any thread starts, so the first progress report already
            // compares against the full count.
            this._totalCount = billOrdersList.Count;
            this._inExc = true;

            // A one-order list leaves listTwo empty, so only this thread is started.
            if (listOne.Count > 0)
            {
                Thread thread = new Thread(DeleteOrder);
                if (!_threadList.ContainsKey(thread.ManagedThreadId))
                {
                    _threadList.Add(thread.ManagedThreadId, thread);
                }
                // Background threads do not keep the process alive if the application exits in the
                // middle of a batch.
                thread.IsBackground = true;
                thread.Start(listOne);
            }

            if (listTwo.Count > 0)
            {
                Thread thread2 = new Thread(DeleteOrder);
                if (!_threadList.ContainsKey(thread2.ManagedThreadId))
                {
                    _threadList.Add(thread2.ManagedThreadId, thread2);
                }
                thread2.IsBackground = true;
                thread2.Start(listTwo);
            }
        }

        /// <summary>
        /// 停止循环
        /// </summary>
        public void Stop()
        {
            try
            {
                // The keys are copied first so the loop does not enumerate the dictionary itself
                // while its threads are aborted.
                List<int> list = new List<int>(_threadList.Keys);
                for (int i = 0; i < list.Count; i++)
                {
                    if (_threadList[list[i]].IsAlive || _threadList[list[i]] != null)
                    {
                        _threadList[list[i]].Abort();
                    }
                }
            }
            catch
            {
                // The flag is cleared only when an abort attempt throws; a worker that is still
                // running then returns before its next order.
                this._inExc = false;
            }
            // UpdateFinished is raised after the stop attempt whether or not an abort threw.
            this.FireUpdateFinishedSafe();
        }

        /// <summary>
        /// 获得订单列表
        /// </summary>
        /// <param name="time"></param>
        /// <param name="shopid"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderList(string time, int shopid)
        {
            return this._deleteOrderListDao.GetOrderList(time, shopid);
        }
        /// <summary>
        /// 删除订单多线程执行线程方法
        /// </summary>
        /// <param name="order"></param>
        public void DeleteOrder(object order)
        {
            try
            {
                // The argument arrives from Thread.Start as object; anything that is not an order
                // list, or an empty list, raises UpdateFinished and returns.
                IList<Bill_order> billOrder = order as IList<Bill_order>;
                if (billOrder == null || billOrder.Count < 1)
                {
                    this.FireUpdateFinishedSafe();
                    return;
                }
                for (int i = 0; i < billOrder.Count; i++)
                {
                    // Checked before each order, so clearing _inExc stops the loop between
                    // deletes, never in the middle of one.
                    if (!this._inExc)
                    {
                        return;
                    }
                    try
                    {
                        // A failing delete is logged and the loop moves on, and the order still
                        // counts toward _curIndex, so the batch can still reach its total.
                        this._deleteOrderListDao.DeleteOrder(billOrder[i]);
                    }
                    catch (Exception ex)
                    {
                        this.FireProgressChangedSafe();
                        Log.WriteLog("删除订单" + billOrder[i].Id + "失败:" + ex);
                    }
                    // The lock keeps the increment and the completion check together across both
                    // workers; with five orders, whichever worker moves the count to 5 triggers
                    // UpdateFinished through FireProgressChanged.
                    lock (_lockobj)
                    {
                        _curIndex++;
                        this.FireProgressChangedSafe();
                    }
                }
            }
            catch (Exception e)
            {
                // A ThreadAbortException, as thrown into a worker by Stop, is logged without
                // raising UpdateFinished; any other exception raises it.
                if (!(e is ThreadAbortException))
                    this.FireUpdateFinishedSafe();
                Log.WriteLog("删除订单失败:" + e);
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// 触发检查进度改变事件
        /// </summary>
        private void FireProgressChanged()
        {
            // The message gives the total, the processed count and the remainder; a total of 5
            // with 3 processed reports 3 deleted and 2 remaining.
            if (this.CheckProgressChanged != null)
            {
                this.CheckProgressChanged(_curIndex, "共 " + this._totalCount + " 条订单,已删除 " + this._curIndex + " 条，剩余 " + (this._totalCount - _curIndex) + "条!");
            }
            // Reaching the total here is how a batch normally signals that it is complete.
            if (_curIndex >= _totalCount)
            {
                this.FireUpdateFinishedSafe();
            }
        }

        /// <summary>
        /// 检查进度改变事件
        /// </summary>
        public event ProgressChanged CheckProgressChanged;

        private void FireProgressChangedSafe()
        {
            // InvokeRequired on the shared label shows whether the caller is off the UI thread; if
            // so the event is raised synchronously on the UI thread through Invoke, otherwise it
            // is raised directly.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressChangedDel del = FireProgressChanged;
                ToolServer.InvokeLabel.Invoke(del);
            }
            else
            {
                this.FireProgressChanged();
            }
        }

        /// <summary>
        /// 更新完成事件
        /// </summary>
        public event DeleteFinished UpdateFinished;

        #region 当前批量操作是否完成
        /// <summary>
        /// 触发更新完成事件
        /// </summary>
        private void FireUpdateFinished()
        {
            if (this.UpdateFinished != null)
            {
                // Uses the same text as the progress event, so the final count and remainder match
                // the last progress report.
                this.UpdateFinished(_curIndex, "共 " + this._totalCount + " 条订单,已删除 " + this._curIndex + " 条，剩余 " + (this._totalCount - _curIndex) + "条!");
            }
        }

        private void FireUpdateFinishedSafe()
        {
            // Marshalled the same way as FireProgressChangedSafe, so UpdateFinished handlers
            // always run on the UI thread.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireUpdateFinishedDel del = FireUpdateFinished;
                ToolServer.InvokeLabel.Invoke(del);
            }
            else
            {
                this.FireUpdateFinished();
            }
        }
        #endregion 当前批量操作是否完成
    }
}
