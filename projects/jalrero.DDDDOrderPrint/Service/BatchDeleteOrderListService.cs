/*
 * Deletes orders on background threads and reports progress and completion through the
 * CheckProgressChanged and UpdateFinished events, marshalled onto ToolServer.InvokeLabel's thread
 * when needed. There are two entry points. A given list is split by even and odd index and deleted
 * by two threads. The time-and-shop variant uses one thread that re-queries the DAO in passes
 * sized from _totalCount, so GetOrderListCount must be called first. Each order attempted, whether
 * it failed or not, raises _curIndex under a shared lock, and reaching _totalCount raises
 * UpdateFinished. Stop aborts the threads recorded in the static _threadList.
 */
using System;
using System.Collections.Generic;
using jalrero.DDDDOrderPrint.IService;
using jalrero.DDDDOrderPrint.IDao;
using System.Threading;
using jalrero.DDDDOrderPrint.DbEntity;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using ToolServer = Renrafen.ToolBox.Tool.ToolServer;


namespace jalrero.DDDDOrderPrint.Service
{
    public class BatchDeleteOrderListService : IBatchDeleteOrderListService, IServiceBase
    {
        /// <summary>
        /// Orders handled so far across the worker threads; reset to 0 when a run starts and raised
        /// only under _lockobj in DeleteOrder.
        /// </summary>
        private int _curIndex = 0; //用以统计删除订单的总数
        /// <summary>
        /// Run flag the delete loops check before each step; they stop early once it is false. It
        /// is set true when a run starts and set false only in Stop's catch block.
        /// </summary>
        private bool _inExc = false;


        /// <summary>
        /// Static, so every instance shares this lock; it serialises the counter increment and
        /// progress callback of the two worker threads.
        /// </summary>
        private static readonly object _lockobj = new object(); //线程锁


        /// <summary>
        /// Raised after each order with the running count and a message giving the total, the
        /// deleted count and the remainder.
        /// </summary>
        public event ProgressChanged CheckProgressChanged;

        /// <summary>
        /// Raised on an empty request, when the count reaches _totalCount, when a paged run ends,
        /// on Stop, and on a non-abort error in DeleteOrder.
        /// </summary>
        public event DeleteFinished UpdateFinished;
        private IBatchDeleteOrderListDao _deleteOrderListDao = null;
        /// <summary>
        /// Static map from managed thread id to worker, read by Stop; the list entry point replaces
        /// it, while the paged entry point adds to the current map.
        /// </summary>
        private static Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>(); //保存线程的List
        /// <summary>
        /// Total used for progress messages and for the number of paged passes; set by
        /// GetOrderListCount or by the list entry point.
        /// </summary>
        private int _totalCount = 0; //订单数量

        #region 构造函数

        public BatchDeleteOrderListService(IBatchDeleteOrderListDao deleteOrderListDao)
        {
            this._deleteOrderListDao = deleteOrderListDao;
        }

        #endregion

        #region 为服务接口

        /// <summary>
        /// 按时间和店铺删除订单信息:流控的订单删除功能
        /// </summary>
        /// <param name="time"> 时间</param>
        /// <param name="shopid">店铺Id</param>
        public void DeleteOrderList(string time, int shopid)
        {
            // Relies on the count left by GetOrderListCount; if none was taken, _totalCount is 0
            // and the else branch reports completion at once.
            _curIndex = 0;
            _inExc = true;
            if (_totalCount > 0)
            {
                Thread thread = new Thread(new ParameterizedThreadStart(DeleteOrders));
                if (!_threadList.ContainsKey(thread.ManagedThreadId))
                {
                    _threadList.Add(thread.ManagedThreadId, thread);
                }
                thread.IsBackground = true;
                // Time and shop id travel as a string pair because ParameterizedThreadStart takes
                // one object; DeleteOrders converts the id back.
                thread.Start(new string[] { time, shopid.ToString() });
            }
            else
            {
                FireUpdateFinishedSafe();
            }
        }


        /// <summary>
        /// 根据分页的订单批量删除
        /// </summary>
        /// <param name="parm"></param>
        private void DeleteOrders(object parm)
        {
            try
            {
                string[] mParm = parm as string[];
                string time = mParm[0];
                int shopId = DataConvert.ToInt(mParm[1]);
                // Pass count is the ceiling of _totalCount over 5000: 12001 orders gives 2 full
                // passes plus 1 for the remainder, 3 in all; 10000 gives exactly 2.
                int j = _totalCount / 5000;
                if ((_totalCount % 5000) > 0)
                {
                    j = j + 1;
                }
                for (int i = 0; i < j; i++)
                {
                    if (!_inExc)
                    {
                        break;
                    }

                    // Each pass asks the DAO again for the orders at this time and shop, rather
                    // than paging by index, and deletes whatever list comes back on this thread.
                    IList<Bill_order> billOrders = _deleteOrderListDao.GetOrderList(time, shopId);
                    DeleteOrder(billOrders);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            finally
            {
                // Runs whether the passes ran out, broke on the flag or threw: UpdateFinished is
                // raised, then the current worker thread is aborted.
                FireUpdateFinishedSafe();

                Thread.CurrentThread.Abort();
            }
        }


        /// <summary>
        /// 批量删除订单
        /// </summary>
        /// <param name="billOrdersList"></param>
        public void DeleteOrderList(IList<Bill_order> billOrdersList)
        {
            _curIndex = 0;
            _totalCount = 0;

            // A fresh map per list call, so Stop sees only threads started from this call onward.
            _threadList = new Dictionary<int, Thread>();

            if (billOrdersList == null || billOrdersList.Count < 1)
            {

                FireUpdateFinishedSafe();
                return;
            }
            IList<Bill_order> orderA = new List<Bill_order>();
            IList<Bill_order> orderB = new List<Bill_order>();
            for (int i = 0; i < billOrdersList.Count; i++)
            {
                // Alternating split: for 5 orders, indices 0, 2 and 4 go to orderA and 1 and 3 go
                // to orderB, so the halves differ by at most one.
                if (i % 2 == 0)
                {
                    orderA.Add(billOrdersList[i]);
                }
                if (i % 2 == 1)
                {
                    orderB.Add(billOrdersList[i]);
                }
            }

            // Set before either thread starts so the first progress event already compares against
            // the full total.
            _totalCount = billOrdersList.Count;

            _inExc = true;
            if (orderA.Count > 0)
            {
                Thread thread1 = new Thread(new ParameterizedThreadStart(DeleteOrder));
                if (!_threadList.ContainsKey(thread1.ManagedThreadId))
                {
                    _threadList.Add(thread1.ManagedThreadId, thread1);
                }
                thread1.IsBackground = true;
                thread1.Start(orderA);
            }

            if (orderB.Count > 0)
            {
                Thread thread2 = new Thread(new ParameterizedThreadStart(DeleteOrder));
                if (!_threadList.ContainsKey(thread2.ManagedThreadId))
                {
                    _threadList.Add(thread2.ManagedThreadId, thread2);
                }
                thread2.IsBackground = true;
                thread2.Start(orderB);
            }
        }

        /// <summary>
        /// 停止删除
        /// </summary>
        public void Stop()
        {
            try
            {
                // Copies the keys first so the loop walks a fixed snapshot of _threadList.
                List<int> keyl = new List<int>(_threadList.Keys);
                for (int i = 0; i < keyl.Count; i++)
                {
                    if (_threadList[keyl[i]].IsAlive || _threadList[keyl[i]] != null)
                    {
                        _threadList[keyl[i]].Abort();
                    }
                }
            }
            catch
            {
                // Reached only when an abort throws; clearing the flag makes any loop still
                // running stop at its next check.
                _inExc = false;
            }
            // Raised here whether or not aborting threw, which is why DeleteOrder's catch skips it
            // for ThreadAbortException.
            FireUpdateFinishedSafe();
        }

        /// <summary>
        /// 根据时间获取订单
        /// </summary>
        /// <param name="time"></param>
        /// <param name="shopid"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderList(string time, int shopid)
        {
            return _deleteOrderListDao.GetOrderList(time, shopid);
        }

        /// <summary>
        /// 订单数量
        /// </summary>
        /// <param name="time"></param>
        /// <param name="shopid"></param>
        /// <returns></returns>
        public int GetOrderListCount(string time, int shopid)
        {
            // Stored as _totalCount, which the time-and-shop DeleteOrderList needs before it
            // starts.
            _totalCount = _deleteOrderListDao.GetOrderListCount(time, shopid);
            return _totalCount;
        }

        /// <summary>
        /// 删除bill_order
        /// </summary>
        /// <param name="order"></param>
        public void DeleteOrder(object order)
        {
            try
            {
                // Only an IList<Bill_order> is used; any other argument, null or an empty list
                // returns without touching the counter.
                IList<Bill_order> billOrders = order as IList<Bill_order>;

                if (billOrders == null || billOrders.Count < 1)
                {
                    return;
                }

                for (int i = 0; i < billOrders.Count; i++)
                {
                    if (!_inExc)
                    {
                        break;
                    }

                    try
                    {
                        // A failure on one order is logged with its Id and the loop goes on, so
                        // the counter still advances and can reach _totalCount.
                        _deleteOrderListDao.DeleteOrder(billOrders[i]);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("删除订单" + billOrders[i].Id + "失败:" + ex.ToString());
                    }
                    // Increment and progress event happen together under the lock, so each
                    // reported count is distinct and counts arrive in increasing order.
                    lock (_lockobj)
                    {
                        _curIndex++;
                        FireProgressChangedSafe();
                    }
                }

            }
            catch (Exception ex)
            {
                // A ThreadAbortException comes from Stop, which raises UpdateFinished itself;
                // other errors raise it here before logging.
                if (!(ex is ThreadAbortException))
                    FireUpdateFinishedSafe();
                Log.WriteLog("删除订单失败:" + ex.ToString());
            }
            
        }

        #endregion  

        #region  事件

        private delegate void FireProgressChangedDel();

        private delegate void FireUpdateFinishedDel();

        private void FireProgressChanged()
        {
            if (CheckProgressChanged != null)
            {
                // For _totalCount 10 and _curIndex 4 the message reads: 10 orders in total, 4
                // deleted, 6 remaining.
                CheckProgressChanged(_curIndex, "共 " + _totalCount + " 条订单" + ",已删除 " + _curIndex + " 条，" + "剩余 " + (_totalCount - _curIndex) + "条!");
            }
            // Runs inside the lock, so only the increment that brings _curIndex to the total
            // raises UpdateFinished here; with 10 orders that is the tenth.
            if (_curIndex >= _totalCount)
            {
                FireUpdateFinishedSafe();
            }
        }

        private void FireProgressChangedSafe()
        {
            // On a worker thread the event goes through InvokeLabel.Invoke, which waits for the UI
            // thread, so handlers may touch controls.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressChangedDel fireProgressChanged = new FireProgressChangedDel(FireProgressChanged);
                ToolServer.InvokeLabel.Invoke(fireProgressChanged);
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
                UpdateFinished(_curIndex, "共 " + _totalCount + " 条订单" + ",已删除 " + _curIndex + " 条，" + "剩余 " + (_totalCount - _curIndex) + "条!");
            }
        }

        private void FireUpdateFinishedSafe()
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireUpdateFinishedDel fireUpdateFinish = new FireUpdateFinishedDel(FireUpdateFinished);
                ToolServer.InvokeLabel.Invoke(fireUpdateFinish);
            }
            else
            {
                FireUpdateFinished();
            }
        }

        #endregion
    }


}
