// BatchDeleteOrderListService: no part of this tool holds it; written after the Taobao order tool's BatchDeleteOrderListService (projects/jalrero.OrderPrint/Service/BatchDeleteOrderListService.cs), in this tool's namespace.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;

namespace jalrero.AliC2MOrderPrint.Service
{

    /// <summary>
    /// 批量删除订单
    /// </summary>
    public class BatchDeleteOrderListService : IBatchDeleteOrderListService, IServiceBase
    {
        #region 属性

        /// <summary>
        /// 进度改变
        /// </summary>
        public event ProgressChanged CheckProgressChanged;

        /// <summary>
        /// 完成更新
        /// </summary>
        public event DeleteFinished UpdateFinished;

        #endregion

        #region 变量

        /// <summary>
        /// Guards _curIndex and the progress callback, which both worker threads update. Being
        /// static, it is shared by every instance of this service.
        /// </summary>
        private static readonly object _lockobj = new object();
        /// <summary>
        /// Static, so the handles Stop aborts belong to whichever instance started threads last;
        /// DeleteOrderList replaces the dictionary on each call.
        /// </summary>
        private static Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>();

        private int _curIndex = 0;
        private bool _inExc = false;
        private int _totalCount;
        private readonly IBatchDeleteOrderListDao _deleteOrderListDao;

        #endregion

        #region 公共方法

        #region 构造方法

        /// <summary>
        /// 初始化BatchDeleteOrderList
        /// </summary>
        /// <param name="deleteOrderListDao"></param>
        public BatchDeleteOrderListService(IBatchDeleteOrderListDao deleteOrderListDao)
        {
            _deleteOrderListDao = deleteOrderListDao;
        }

        #endregion

        #region 公开方法

        /// <summary>
        /// 批量删除订单
        /// </summary>
        public void DeleteOrderList(IList<Bill_order> billOrdersList)
        {
            // Both counters are reset before the empty check, so an empty call reports "0 of 0"
            // when it finishes.
            _curIndex = 0;
            _totalCount = 0;

            _threadList = new Dictionary<int, Thread>();

            if (billOrdersList == null || billOrdersList.Count < 1)
            {
                FireUpdateFinishedSafe();
                return;
            }

            IList<Bill_order> billOrdersList1 = new List<Bill_order>();
            IList<Bill_order> billOrdersList2 = new List<Bill_order>();

            // Even indexes go to the first list and odd ones to the second. For example, 5 orders
            // split 3 and 2, so the two threads share the work almost evenly.
            for (int i = 0; i < billOrdersList.Count; i++)
            {
                if (i % 2 == 0)
                {
                    billOrdersList1.Add(billOrdersList[i]);
                }

                if (i % 2 == 1)
                {
                    billOrdersList2.Add(billOrdersList[i]);
                }
            }

            // Set only after the split and before any thread starts, so the progress check never
            // compares against a stale total.
            _totalCount = billOrdersList.Count;
            // Workers check this flag before each order. It must be true before Start, or a thread
            // would exit straight away.
            _inExc = true;
            if (billOrdersList1.Count > 0)
            {
                var bThread1 = new Thread(DeleteOrder);
                // A thread that has not started yet already has a ManagedThreadId, so it can be
                // registered here and Stop can reach it.
                if (!_threadList.ContainsKey(bThread1.ManagedThreadId))
                {
                    _threadList.Add(bThread1.ManagedThreadId, bThread1);
                }
                bThread1.IsBackground = true;
                bThread1.Start(billOrdersList1);
            }

            if (billOrdersList2.Count > 0)
            {
                var bThread1 = new Thread(DeleteOrder);
                if (!_threadList.ContainsKey(bThread1.ManagedThreadId))
                {
                    _threadList.Add(bThread1.ManagedThreadId, bThread1);
                }
                bThread1.IsBackground = true;
                bThread1.Start(billOrdersList2);
            }
        }

        /// <summary>
        /// 批量删除订单
        /// </summary>
        public void DeleteOrderList(string time, int shopid)
        {
            // Relies on _totalCount having been set by an earlier call to GetOrderListCount with
            // the same time and shopid. If it is 0, the method only raises the finish event.
            _curIndex = 0;
            _inExc = true;
            if(_totalCount > 0)
            {
                var thread = new Thread(DeleteOrders);
                if (!_threadList.ContainsKey(thread.ManagedThreadId))
                {
                    _threadList.Add(thread.ManagedThreadId, thread);
                }

                thread.IsBackground = true;
                // A thread can take only one object argument, so time and shopid are packed into
                // strings and parsed back in DeleteOrders.
                var str = new string[2] {time, shopid.ToString()} ;
                thread.Start(str);
                return;
            }
            
            FireUpdateFinishedSafe();
        }

        /// <summary>
        /// 批量删除订单
        /// </summary>
        /// <param name="parm"></param>
        private void DeleteOrders(object parm)
        {
            try
            {
                string[] strings = parm as string[];
                string time = strings[0];
                int shopid = strings[1].ToInt();

                // The number of 5000-row pages, rounded up. For example, 12001 orders gives 2 full
                // pages plus 1, so 3 pages.
                int c = _totalCount/5000;
                if (_totalCount % 5000 > 0)
                    c++;
                // Page 1 is requested each time: the rows of the page before are deleted by then, so
                // the next rows have moved up into it. GetOrderList passes 0 for the unpaged query.
                for (int i = 1; i <= c; i++)
                {
                    if (!_inExc) break;
                    IList<Bill_order> list = _deleteOrderListDao.GetOrderList(time, shopid, 1);
                    DeleteOrder(list);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            finally
            {
                // Finish is raised here as well as by the progress check when _curIndex reaches
                // _totalCount, so listeners can receive it more than once.
                FireUpdateFinishedSafe();
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// 停止
        /// </summary>
        public void Stop()
        {
            try
            {
                // The keys are copied first so the dictionary is not enumerated while threads are
                // aborted.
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
                // _inExc is cleared only if an abort throws. Otherwise the threads stop through
                // Abort, not through the flag.
                _inExc = false;
            }
            FireUpdateFinishedSafe();
        }

        /// <summary>
        /// 返回要删除的订单列表；
        /// </summary>
        /// <param name="time"></param>
        /// <param name="shopid"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderList(string time, int shopid)
        {
            return _deleteOrderListDao.GetOrderList(time,shopid,0);
        }

        /// <summary>
        /// 返回要查询个数
        /// </summary>
        /// <param name="time"></param>
        /// <param name="shopid"></param>
        /// <returns></returns>
        public int GetOrderListCount(string time, int shopid)
        {
            // Stores the count as the progress total and the page count for the next
            // DeleteOrderList(time, shopid) call.
            _totalCount = _deleteOrderListDao.GetOrderListCount(time, shopid);
            return _totalCount;
        }

        /// <summary>
        /// 删除订单（package）
        /// </summary>
        public void DeleteOrder(object order)
        {
            try
            {
                IList<Bill_order> billOrders = order as IList<Bill_order>;
                if (billOrders == null || billOrders.Count < 1)
                {
                    return;
                }

                // _inExc is checked before each order, so Stop or a cleared flag ends the loop
                // between deletions, never in the middle of one.
                for (int i = 0; i < billOrders.Count; i++)
                {
                    if (!_inExc)
                    {
                        return;
                    }

                    // A failed delete is logged, but the progress count still advances, so the
                    // total is reached even when some rows fail.
                    try
                    {
                        _deleteOrderListDao.DeleteOrder(billOrders[i]);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("删除订单" + billOrders[i].Id + "失败:" + ex);
                    }

                    // Both worker threads increment the counter, so the increment and the report
                    // happen under the shared lock.
                    lock (_lockobj)
                    {
                        _curIndex++;
                        FireProgressChangedSafe();
                    }
                }
                
            }
            catch (Exception ex)
            {
                if (!(ex is ThreadAbortException))
                    FireUpdateFinishedSafe();
                Log.WriteLog("删除订单失败:" + ex);
            }
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// 进度回调
        /// </summary>
        private delegate void FireProgressChangedDel();
        private void FireProgressChanged()
        {
            if (CheckProgressChanged != null)
            {
                CheckProgressChanged(_curIndex, "共 " + _totalCount + " 条订单,已删除 " + _curIndex + " 条，剩余 " + (_totalCount - _curIndex) + "条!");
            }
            // Completion is detected by the count itself, which covers both threads without having
            // to join them.
            if (_curIndex >= _totalCount)
            {
                FireUpdateFinishedSafe();
            }
        }

        /// <summary>
        /// 进度回调安全
        /// </summary>
        private void FireProgressChangedSafe()
        {
            // Events are marshalled to the UI thread through the shared label, so handlers can
            // touch controls directly.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressChangedDel fun = FireProgressChanged;
                ToolServer.InvokeLabel.Invoke(fun);
            }
            else
            {
                FireProgressChanged();
            }
        }

        /// <summary>
        /// 完成回调
        /// </summary>
        private delegate void FireUpdateFinishedDel();
        private void FireUpdateFinished()
        {
            if (UpdateFinished != null)
            {
                UpdateFinished(_curIndex, "共 " + _totalCount + " 条订单,已删除 " + _curIndex + " 条，剩余 " + (_totalCount - _curIndex) + "条!");
            }
        }


        /// <summary>
        /// 回调安全
        /// </summary>
        private void FireUpdateFinishedSafe()
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireUpdateFinishedDel fun = FireUpdateFinished;
                ToolServer.InvokeLabel.Invoke(fun);
            }
            else
            {
                FireUpdateFinished();
            }
        }

        #endregion

        #endregion

    }
}
