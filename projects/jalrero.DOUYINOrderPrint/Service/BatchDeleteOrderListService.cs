/*
 * Deletes orders in bulk on background threads and reports progress and completion to the UI
 * through events. One entry point deletes a given list by splitting it between two threads; the
 * other deletes every order matching a time and shop in passes of up to 5000, and relies on
 * GetOrderListCount having set _totalCount first. Both paths raise the progress event each time an
 * order is handled and raise the finished event when _curIndex reaches _totalCount, when the
 * thread ends, or when Stop is called. Both events are marshalled onto the UI thread through
 * ToolServer.InvokeLabel, and _curIndex is counted under a shared lock because two threads update
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IService;
using jalrero.DOUYINOrderPrint.IDao;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using JALDATRO.Response;
using System.Threading;
using Newtonsoft.Json;
using jalrero.DOUYINOrderPrint.Common;
using Renrafen.ToolBox.DbEntity;
using JALDATRO.Request;
namespace jalrero.DOUYINOrderPrint.Service
{
    public class BatchDeleteOrderListService : IBatchDeleteOrderListService, IServiceBase
    {
        private static readonly object _lockobj = new object();
        public event ProgressChanged CheckProgressChanged;
        private int _curIndex;
        private int _totalCount;
        private IBatchDeleteOrderListDao _deleteOrderListDao;
        public event DeleteFinished UpdateFinished;

        private bool _inExc;
        /// <summary>
        /// Static, so every instance shares it; it holds the threads Stop will abort, keyed by
        /// managed thread id.
        /// </summary>
        private static Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>();

        public BatchDeleteOrderListService(IBatchDeleteOrderListDao deleteOrderListDao)
        {
            _deleteOrderListDao = deleteOrderListDao;
        }

        #region 逻辑处理
        /// <summary>
        /// Reads _totalCount, which GetOrderListCount must have set just before; if it is zero, no
        /// thread starts and finished fires at once.
        /// </summary>
        public void DeleteOrderList(string time, int shopid)
        {
            _curIndex = 0;
            _inExc = true;
            if (_totalCount > 0)
            {
                Thread th = new Thread(new ParameterizedThreadStart(DeleteOrders));
                if (!_threadList.ContainsKey(th.ManagedThreadId))
                {
                    _threadList.Add(th.ManagedThreadId, th);
                }
                th.IsBackground = true;
                string[] para = { time,shopid.ToString() };
                th.Start(para);
            }
            else
            {
                FireUpdateFinishedSafe();
            }
        }

        private void DeleteOrders(object parm)
        {
            try
            {
                string[] paras = parm as string[];
                string time = paras[0];
                int shopid =Renrafen.CommonUtil.DataConvert.ToInt(paras[1]);
                // Number of passes is the total divided by 5000, rounded up; for example, 12001
                // orders give 3 passes.
                int times = _totalCount / 5000;
                if (_totalCount % 5000 > 0) times++;
                for (int tgk = 0; tgk < times; tgk++)
                {
                    if (!_inExc) break;
                    // Each pass runs the same query again with the same time and shop, with no
                    // offset or page.
                    IList<Bill_order> orderList = _deleteOrderListDao.GetOrderList(time, shopid);
                    // Passes the fetched orders to the logging query with the DELETE type before
                    // they are deleted.
                    new LogOrderQuery().antispamStartThread(orderList, AntispamOrderQueryRequest.OperationType.DELETE);
                    DeleteOrder(orderList);
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog(ex);
            }
            finally
            {
                // Finished fires once the loop ends, whether it ran to the end, broke on _inExc or
                // threw.
                FireUpdateFinishedSafe();

                Thread.CurrentThread.Abort();
            }
           
        }
        
        public void DeleteOrderList(IList<Bill_order> billOrdersList)
        {
            _curIndex = 0;
            _totalCount = 0;
            // Replaces the shared thread list, so a later Stop aborts only the threads started by
            // this call.
            _threadList = new Dictionary<int, Thread>();
            if (billOrdersList == null || billOrdersList.Count < 1)
            {
                FireUpdateFinishedSafe();
                return;
            }
            IList<Bill_order> listOne = new List<Bill_order>();
            IList<Bill_order> listTwo = new List<Bill_order>();
            // Even indices go to the first thread and odd ones to the second; for example, 5
            // orders split into indices 0, 2, 4 and 1, 3.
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
            _totalCount = billOrdersList.Count;
            _inExc = true;
            if (listOne.Count > 0)
            {
                Thread thOne = new Thread(new ParameterizedThreadStart(DeleteOrder));
                if (!_threadList.ContainsKey(thOne.ManagedThreadId))
                {
                    _threadList.Add(thOne.ManagedThreadId, thOne);
                }
                thOne.IsBackground = true;
                thOne.Start(listOne);
            }
            if (listTwo.Count > 0)
            {
                Thread thTwo = new Thread(new ParameterizedThreadStart(DeleteOrder));
                if (!_threadList.ContainsKey(thTwo.ManagedThreadId))
                {
                    _threadList.Add(thTwo.ManagedThreadId, thTwo);
                }
                thTwo.IsBackground = true;
                thTwo.Start(listTwo);
            }
        }

        /// <summary>
        /// Aborts each recorded thread, then fires finished itself; DeleteOrder therefore does not
        /// fire finished when it catches ThreadAbortException.
        /// </summary>
        public void Stop()
        {
            try
            {
                List<int> listTh = new List<int>(_threadList.Keys);
                for (int i = 0; i < listTh.Count; i++)
                {
                    if (_threadList[listTh[i]].IsAlive || _threadList[listTh[i]] != null)
                    {
                        _threadList[listTh[i]].Abort();
                    }
                }
            }
            catch
            {
                // _inExc is cleared only when an abort throws, so any loop still running stops at
                // its next _inExc check.
                _inExc = false;
            }
            FireUpdateFinishedSafe();
        }
        #endregion 

        #region 数据操作
        public IList<Bill_order> GetOrderList(string time, int shopid)
        {
            return _deleteOrderListDao.GetOrderList(time, shopid);
        }

        public int GetOrderListCount(string time, int shopid)
        {
            // Caches the count in _totalCount, which the time and shop overload of DeleteOrderList
            // and the progress messages then use.
            _totalCount =_deleteOrderListDao.GetOrderListCount(time, shopid);
            return _totalCount;
        }

        /// <summary>
        /// Takes object so it can be a ParameterizedThreadStart; anything that is not an order
        /// list, or an empty list, returns at once.
        /// </summary>
        public void DeleteOrder(object order)
        {
            try
            {
                IList<Bill_order> orderList = order as IList<Bill_order>;
                if (orderList == null || orderList.Count < 1)  return;

                for (int i = 0; i < orderList.Count; i++)
                {
                    if (!_inExc) return;
                    try
                    {
                        // A failed delete is logged and still counted below, so progress reaches
                        // the total even when some orders are not deleted.
                        _deleteOrderListDao.DeleteOrder(orderList[i]);
                    }
                    catch (Exception exa)
                    {
                        Renrafen.CommonUtil.Log.WriteLog("删除订单" + orderList[i].Id + "失败:" + exa);
                    }
                    // The lock keeps the two threads from losing increments and serialises the
                    // progress callbacks.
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
                Renrafen.CommonUtil.Log.WriteLog("删除订单失败:" + ex);
            }
        }
        #endregion

        #region 触发事件
        private void FireProgressChanged()
        {
            if (CheckProgressChanged != null)
            {
                // Reports the progress text; for example, a total of 10 with 4 done gives "共 10
                // 条订单,已删除 4 条，剩余 6条!".
                CheckProgressChanged(_curIndex, "共 " + _totalCount + " 条订单,已删除 " + _curIndex + " 条，剩余 " + (_totalCount - _curIndex)  + "条!");
            }
            // Reaching the total fires finished from here, so the list overload needs no separate
            // end-of-work call.
            if (_curIndex >= _totalCount)
            { 
                FireUpdateFinishedSafe(); 
            }
        }

        private delegate void FireProgressChangedDel();
        private void FireProgressChangedSafe()
        {
            // Worker threads cannot touch Windows Forms controls directly, so the call runs on the
            // control's UI thread through Invoke, which waits until the handler returns.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressChangedDel del = FireProgressChanged;
                ToolServer.InvokeLabel.Invoke(del);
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

        private delegate void FireUpdateFinishedDel();
        private void FireUpdateFinishedSafe()
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireUpdateFinishedDel del = FireUpdateFinished;
                ToolServer.InvokeLabel.Invoke(del);
            }
            else
            {
                FireUpdateFinished();
            }
        }
        #endregion
    }
}
