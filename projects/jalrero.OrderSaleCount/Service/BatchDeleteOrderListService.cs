/*
 * Deletes one shop's orders matching a time filter on a background thread, fetching them from the
 * DAO in pages of 10000 and reporting progress and completion through two events. DeleteOrderList
 * resets the shared fields _curIndex, _totalCount, _shopid and _inExc, then starts StartThread,
 * which calls DeleteOrder for each page. Clearing _inExc through Stop makes both loops return
 * early. Every event is raised through ToolServer.InvokeLabel, so the handlers run on that
 * control's thread and not on the worker thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using Renrafen.CommonUtil;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.DbEntity; 
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.OrderSaleCount.Service
{
    /// <summary>
    /// 订单信息服务层
    /// </summary>
    public class BatchDeleteOrderListService : IBatchDeleteOrderListService, IServiceBase
    {
        /// <summary>
        /// Static, so every instance shares this one lock. It makes the counter increment and the
        /// progress event that reads the counter one step.
        /// </summary>
        private static readonly object _lockobj = new object();
        //店铺id
        private int _shopid;
        //当前删除的位置
        private int _curIndex;
        //检查状态
        private bool _inExc;
        //总的查询量
        private int _totalCount;
        //存储线程
        private static Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>();
        #region 成员变量

        /// <summary>
        /// 批量删除订单服务层
        /// </summary>
        private IBatchDeleteOrderListDao _deleteOrderListDao;
        #endregion

        #region 事件

        /// <summary>
        /// 检查进度更新事件
        /// </summary>
        public event ProgressDeleteChanged CheckProgressChanged;

        /// <summary>
        /// 更新完成事件
        /// </summary>
        public event DeleteFinished UpdateFinished;
        #endregion

        #region 构造方法

        /// <summary>
        /// 传入IDao层对象
        /// </summary>
        /// <param name="deleteOrderListDao"></param>
        public BatchDeleteOrderListService(IBatchDeleteOrderListDao deleteOrderListDao)
        {
            _deleteOrderListDao =deleteOrderListDao;
        }
        #endregion

        /// <summary>
        /// 删除订单
        /// </summary>
        /// <param name="time"></param>
        /// <param name="shopid"></param>
        /// <param name="count"></param>
        public void DeleteOrderList(string time, int shopid, int count)
        {
            // The counter and the flag are reset before the thread starts, because the progress
            // and finished messages are built from these fields.
            _curIndex = 0;
           
            _totalCount = count;
            _shopid = shopid;
            _inExc = true;
            ParameterizedThreadStart start = new ParameterizedThreadStart(StartThread);
            Thread thread = new Thread(start);
            thread.IsBackground = true;
            // The time filter reaches StartThread as the thread argument, while the shop id and
            // count go through the fields set above.
            thread.Start(time);
        }
        /// <summary>
        /// 批量删除订单线程
        /// </summary>
        /// <param name="deletetime"></param>
        private void StartThread(object deletetime)
        {
            try
            {
                // Ceiling division gives the number of passes. For example, a count of 25000 gives
                // 2 with a remainder of 5000, so there are 3 passes.
                int pageNumber = 10000;
                int totalNumber = _totalCount / pageNumber;
                if (_totalCount % pageNumber > 0)
                {
                    totalNumber++;
                }
                string time = DataConvert.ToString(deletetime);
                if (totalNumber > 0)
                {
                    for (int i = 1; i <= totalNumber; i++)
                    {
                        // Every pass asks for page 1. Each pass therefore takes the first 10000
                        // rows that still match after the previous pass's deletes.
                        IList<Bill_order> billOrderList = GetOrderList(time, _shopid, 1, pageNumber);
                        // An empty or null page, or a cleared _inExc after Stop, ends the loop and
                        // raises the finished event.
                        if (billOrderList == null || billOrderList.Count < 1 || (!_inExc))
                        {
                            FireUpdateFinishedSafe();
                            break;
                        }
                        else
                        {
                            DeleteOrder(billOrderList);
                        }
                    }
                }
                else
                {
                    // With a count of zero, no query is made and the finished event is raised at
                    // once.
                    FireUpdateFinishedSafe();
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged. No finished event is raised on this path.
                Log.WriteLog(ex.Message); 
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }

        }

        /// <summary>
        /// 手动停止检查
        /// </summary>
        public void Stop()
        {
            // The flag is cleared before any abort, so a DeleteOrder loop that is still running
            // returns at its next check.
            _inExc = false;
            try
            {
                // The keys are copied to a list before the loop reads the dictionary by index.
                List<int> mtlist = new List<int>(_threadList.Keys);
                for (int i = 0; i < mtlist.Count; i++)
                {
                    if (_threadList[mtlist[i]].IsAlive || _threadList[mtlist[i]] != null)
                    {
                        _threadList[mtlist[i]].Abort();
                    }
                }

            }
            catch
            {
                // _inExc is also cleared here when aborting a listed thread throws. The finished event
                // is raised in both cases.
                _inExc = false;
            }
            // The finished event is raised here whether or not an abort threw.
            FireUpdateFinishedSafe();
        }

        /// <summary>
        /// 查询满足条件的订单
        /// </summary>
        /// <returns></returns>
        private IList<Bill_order> GetOrderList(string time, int shopid, int page, int pageNo)
        {
            // The page and pageNo arguments go straight to the DAO, which StartThread calls with 1
            // and 10000.
            return _deleteOrderListDao.GetOrderList(time ,shopid, page, pageNo);
        }

        /// <summary>
        /// 查询满足条件的订单量
        /// </summary>
        /// <returns></returns>
        public int GetOrderListCount(string time, int shopid)
        {
            return _deleteOrderListDao.GetOrderListCount(time, shopid);
        }

        /// <summary>
        /// 批量删除订单
        /// </summary>
        /// <param name="order">需要删除的订单数据</param>
        public void DeleteOrder(IList<Bill_order> order)
        {
            try
            {
                IList<Bill_order> deleteOrders = order;
                // A null or empty list counts as a finished run and raises the finished event.
                if (deleteOrders == null || deleteOrders.Count < 1)
                {
                    FireUpdateFinishedSafe();
                    return;
                }

                for (int i = 0; i < deleteOrders.Count; i++)
                {
                    // Checked before each row, so Stop takes effect between deletes. This return
                    // raises no finished event.
                    if (!_inExc)
                    {
                        return;
                    }
                    try
                    {
                        _deleteOrderListDao.DeleteOrder(deleteOrders[i]);
                    }
                    catch (Exception ex)
                    {
                        // A failed delete is logged and still counted by the counter below.
                        Log.WriteLog("删除订单" + deleteOrders[i].Id + "失败:" + ex);

                    }
                    // The progress event runs inside the lock. FireProgressChanged also raises the
                    // finished event once _curIndex reaches _totalCount.
                    lock (_lockobj)
                    {
                        _curIndex++;
                        FireProgressChangedSafe();
                    }

                }

            }
            catch (Exception ex)
            {
                // A ThreadAbortException is only logged. Any other failure also raises the
                // finished event.
                if (!(ex is ThreadAbortException))
                    FireUpdateFinishedSafe();
                Log.WriteLog("删除订单失败:" + ex);
            }
        }

        #region 进度改变事件和更新完成事件

        /// <summary>
        /// 进度改变通知事件
        /// </summary>
        private delegate void FireProgressChangedDel();
        private void FireProgressChanged() //FireFinished()用工作线程（不是ui线程）去触发时会抛异常
        {
            if (CheckProgressChanged != null)
                CheckProgressChanged(_curIndex, "共 " + _totalCount + " 条订单,已删除 " + _curIndex + " 条，剩余 " + (_totalCount - _curIndex) + "条!");
            // For example, with a count of 3 the finished event follows the progress event of the
            // third delete.
            if (_curIndex >= _totalCount)
            {
                FireUpdateFinishedSafe();
            }
        }
        private void FireProgressChangedSafe()
        {
            // When the caller is not on the control's thread, Invoke runs the delegate on that
            // thread and waits for it to return.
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

        /// <summary>
        /// 更新查询数据完成通知事件
        /// </summary>
        private delegate void FireUpdateFinishedDel();
        private void FireUpdateFinished() //FireFinished()用工作线程（不是ui线程）去触发时会抛异常
        {
            if (UpdateFinished != null)
                UpdateFinished(_curIndex, "共 " + _totalCount + " 条订单,已删除 " + _curIndex + " 条，剩余 " + (_totalCount - _curIndex) + "条!");
        }
        /// <summary>
        /// Same marshalling as FireProgressChangedSafe, used for the finished event.
        /// </summary>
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
