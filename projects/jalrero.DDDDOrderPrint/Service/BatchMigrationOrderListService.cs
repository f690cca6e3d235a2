/*
 * Copies five sets of rows (orders, order products, delivery addresses, item short names and
 * logistics number counts) through the DAO on a background thread, page by page, and reports
 * progress to the UI. InsertOrderList() reads the counts, sets _inExc and starts InsertOrders.
 * InsertOrders walks the sections in a fixed order, pages each one by 5000 and hands every page to
 * the matching Insert method. Each row, whether written or failed, raises the shared _curIndex
 * under a lock and fires CheckProgressChanged. UpdateFinished fires when the index reaches the
 * grand total and again when the worker ends. Both events are raised on the thread that owns
 * ToolServer.InvokeLabel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Renrafen.ToolBox.Common;
using jalrero.Common;
using jalrero.DDDDOrderPrint.IService;
using jalrero.DDDDOrderPrint.IDao;
using jalrero.DDDDOrderPrint.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;

namespace jalrero.DDDDOrderPrint.Service
{
    public class BatchMigrationOrderListService : IBatchMigrationOrderListService, IServiceBase
    {
        #region 变量

        /// <summary>
        /// Holds the _curIndex increment and its progress event together, so the count a handler
        /// sees belongs to the row just processed.
        /// </summary>
        static readonly object _lockobj = new object();
        private static int _CurrentThreadCount = 0;
        private static object _lockThreadCount = new object();
        private static readonly object _lockOrder = new object();//锁订单
        /// <summary>
        /// Static, so every instance shares it. Keyed by the managed thread id of each worker that
        /// InsertOrderList() starts; Stop reads it to abort them.
        /// </summary>
        private static Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>(); //线程序列
        /// <summary>
        /// Number of rows processed so far across all sections, failed writes included.
        /// InsertOrderList() resets it to 0.
        /// </summary>
        private int _curIndex = 0;
        /// <summary>
        /// Run flag, set true when a migration starts and checked before each page and each row. It
        /// is cleared only when aborting in Stop throws, which makes running loops exit at their
        /// next check.
        /// </summary>
        private bool _inExc = false;
        /// <summary>
        /// Row count of the section being copied. It is reset before each section and sets that
        /// section's page count.
        /// </summary>
        private int _totalCount = 0;
        /// <summary>
        /// Grand total of all five sections, used in the progress messages and the finish check.
        /// </summary>
        private int _countNum = 0;
        #endregion

        #region 属性

        /// <summary>
        /// Reads the source counts and pages, and writes each row.
        /// </summary>
        private IBatchMigrationOrderListDao _migrationOrderListDao;

        #endregion

        #region 构造和事件

        public BatchMigrationOrderListService(IBatchMigrationOrderListDao migrationOderListDao)
        {
            _migrationOrderListDao = migrationOderListDao;
        }

        /// <summary>
        /// 后台线程执行的迁移任务
        /// </summary>
        private void InsertOrders()
        {
            // An exception while counting or paging ends the remaining sections, and the finally
            // block below still raises the finish event.
            try
            {
                #region 添加订单信息
                // Rounds the page count up, on the basis that the DAO returns 5000 rows per page
                // number starting at 1. For example, 12001 rows give 2 full pages plus 1 for the
                // last row, so 3 pages. With 0 rows the loop does not run.
                int pageCount = _totalCount / 5000;   //总页数
                if (_totalCount % 5000 > 0)
                {
                    pageCount++;
                }
                for (int i = 1; i <= pageCount; i++)
                {
                    // Checked before every page. Once _inExc is cleared, this section stops
                    // fetching, and each later section still re-counts but breaks on its first
                    // page.
                    if (!_inExc)
                    {
                        break;
                    }
                    IList<Bill_order> billOrders = _migrationOrderListDao.GetOrderList(i);
                    // InsertOrderList does not test _inExc between rows, so a page of orders that
                    // has started here runs to its end.
                    InsertOrderList(billOrders);

                }

                #endregion
                #region 添加订单商品

                // The count is re-read here because it ends this section's paging.
                _totalCount = GetOrderProductCount();

                pageCount = _totalCount / 5000;   //总页数
                if (_totalCount % 5000 > 0)
                {
                    pageCount++;
                }
                for (int i = 1; i <= pageCount; i++)
                {
                    if (!_inExc)
                    {
                        break;
                    }
                    IList<Bill_orderProduct> billOrders = _migrationOrderListDao.GetOrderProduct(i);
                    InsertOrderProduct(billOrders);

                }
                #endregion

                #region 添加退货地址

                // Each later section repeats the same count, page and insert steps for its own row
                // type.
                _totalCount = GetDeliveryAddressCount();

                pageCount = _totalCount / 5000;   //总页数
                if (_totalCount % 5000 > 0)
                {
                    pageCount++;
                }
                for (int i = 1; i <= pageCount; i++)
                {
                    if (!_inExc)
                    {
                        break;
                    }
                    IList<Bill_deliveryAddress> billOrders = _migrationOrderListDao.GetDeliveryAddress(i);
                    InsertDeliveryAddress(billOrders);
                }
                #endregion
                #region 添加商家编码

                _totalCount = GetItemShortNameCount();

                pageCount = _totalCount / 5000;   //总页数
                if (_totalCount % 5000 > 0)
                {
                    pageCount++;
                }
                for (int i = 1; i <= pageCount; i++)
                {
                    if (!_inExc)
                    {
                        break;
                    }
                    IList<Bill_itemShortName> billOrders = _migrationOrderListDao.GetItemShortName(i);
                    InsertItemShortName(billOrders);
                }
                #endregion

                #region 添加快递单统计
                _totalCount = GetLogisticsNoCount();

                pageCount = _totalCount / 5000;   //总页数
                if (_totalCount % 5000 > 0)
                {
                    pageCount++;
                }
                for (int i = 1; i <= pageCount; i++)
                {
                    if (!_inExc)
                    {
                        break;
                    }
                    IList<Bill_LogisticsNoCount> billOrders = _migrationOrderListDao.GetLogisticsNoCount(i);
                    InsertLogisticsNoCount(billOrders);
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Logged rather than rethrown, because nothing on this background thread would
                // catch it.
                Renrafen.CommonUtil.Log.WriteLog(ex);
            }
            finally
            {
                // Runs whether the sections finished, were stopped or failed, so the UI gets a
                // finish event from the worker in each case.
                FireUpdateFinishedSafe();
                // Ends the worker thread itself once the finish event has been raised.
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// Writes one page of orders row by row through InsertOrder and logs how many seconds the
        /// page took.
        /// </summary>
        public void InsertOrderList(IList<Bill_order> billOrdersList)
        {
            DateTime dt1 = DateTime.Now;
            #region 添加订单信息
           
            foreach (Bill_order order in billOrdersList)
            {
                // InsertOrder catches its own failure, so one bad order does not stop the page.
                InsertOrder(order);
            }

            #endregion
            DateTime dt2 = DateTime.Now;
            TimeSpan timeSpan = dt2 - dt1;
            double totalSeconds = timeSpan.TotalSeconds;
            Log.WriteLog("执行一次需要:" + totalSeconds.ToString() + "秒");
        }

        #endregion

        #region 公共方法

        /// <summary>
        /// Aborts each thread recorded in _threadList, then raises UpdateFinished with the current
        /// counts.
        /// </summary>
        public void Stop()
        {
            try
            {
                List<int> keys = new List<int>(_threadList.Keys);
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
                // If an abort throws, the run flag is cleared so loops still running stop at their
                // next check. The finish event below is raised either way.
                _inExc = false;
            }
            FireUpdateFinishedSafe();
        }

        /// <summary>
        /// Each count method forwards to the DAO. InsertOrderList() and InsertOrders use them to
        /// size the progress total and the page loops.
        /// </summary>
        public int GetOrderListCount()
        {
            return _migrationOrderListDao.GetOrderListCount();
        }
        public int GetOrderProductCount()
        {
            return _migrationOrderListDao.GetOrderProductCount();
        }
        public int GetDeliveryAddressCount()
        {
            return _migrationOrderListDao.GetDeliveryAddressCount();
        }
        public int GetItemShortNameCount()
        {
            return _migrationOrderListDao.GetItemShortNameCount();
        }
        public int GetLogisticsNoCount()
        {
            return _migrationOrderListDao.GetLogisticsNoCount();
        }
        /// <summary>
        /// Starts a migration. It resets the progress index and takes the order count as the first
        /// section's size. It then sums all five counts into _countNum, querying the order count a
        /// second time: counts of 10, 20, 5, 0 and 3 give 38.
        /// </summary>
        public void InsertOrderList()
        {
            _curIndex = 0;
            _totalCount = GetOrderListCount();
            _countNum = GetOrderListCount() + GetOrderProductCount() + GetDeliveryAddressCount() + GetItemShortNameCount() + GetLogisticsNoCount();

            // Set before the thread starts, since InsertOrders checks it before fetching its first
            // page.
            _inExc = true;
            // With no orders, no thread is started and the finish event fires at once. The other
            // four sections are then not copied even if they hold rows.
            if (_totalCount > 0)
            {

                Thread _thread = new Thread(InsertOrders);
                // Registered before Start so Stop can reach the thread as soon as it runs.
                if (!_threadList.ContainsKey(_thread.ManagedThreadId))
                {
                    _threadList.Add(_thread.ManagedThreadId, _thread);
                }
              
                // A background thread does not keep the process alive once the foreground threads
                // have ended.
                _thread.IsBackground = true;
                _thread.Start();
            }
            else
            {
                FireUpdateFinishedSafe();
            }
        }
        /// <summary>
        /// Writes one order. A DAO failure is logged with the order's Id and the row is still
        /// counted, so progress can reach the total even when writes fail.
        /// </summary>
        public void InsertOrder(Bill_order order)
        {
            try
            {
                try
                {
                    _migrationOrderListDao.InsertOrderData(order);
                    
                }
                catch (Exception ex)
                {
                    Log.WriteLog("删除订单" + order.Id + "失败:"+ ex);
                }
                lock (_lockobj)
                {
                    _curIndex++;
                    FireProgressChangedSafe();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("删除订单失败:"+ex);
            }
        }
        /// <summary>
        /// Writes a page of order products row by row. A null or empty page returns without
        /// counting anything, and a cleared _inExc returns mid-page. A failed row is logged with
        /// its Id and still counted, as in InsertOrder.
        /// </summary>
        public void InsertOrderProduct(IList<Bill_orderProduct> billOrders)
        {
            try
            {
                if (billOrders == null || billOrders.Count < 1)
                {
                    return;
                }
                for (int i = 0; i < billOrders.Count; i++)
                {
                    if (!_inExc)
                    {
                        return;
                    }
                    try
                    {
                        _migrationOrderListDao.InsertOrderProduct(billOrders[i]);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("删除订单" + billOrders[i].Id + "失败:" + ex); ;
                    }
                    lock (_lockobj)
                    {
                        _curIndex++;
                        FireProgressChangedSafe();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("删除订单失败:" + ex);
            }


        }

        /// <summary>
        /// Same per-row steps as InsertOrderProduct, for delivery addresses.
        /// </summary>
        public void InsertDeliveryAddress(IList<Bill_deliveryAddress> billOrders)
        {
            try
            {
                if (billOrders == null || billOrders.Count < 1)
                {
                    return;
                }
                for (int i = 0; i < billOrders.Count; i++)
                {
                    if (!_inExc)
                    {
                        return;
                    }
                    try
                    {
                        _migrationOrderListDao.InsertDeliveryAddress(billOrders[i]);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("删除订单" + billOrders[i].Id + "失败:" + ex); ;
                    }
                    lock (_lockobj)
                    {
                        _curIndex++;
                        FireProgressChangedSafe();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("删除订单失败:" + ex);
            }


        }

        /// <summary>
        /// Same per-row steps as InsertOrderProduct, for item short names.
        /// </summary>
        public void InsertItemShortName(IList<Bill_itemShortName> billOrders)
        {
            try
            {
                if (billOrders == null || billOrders.Count < 1)
                {
                    return;
                }
                for (int i = 0; i < billOrders.Count; i++)
                {
                    if (!_inExc)
                    {
                        return;
                    }
                    try
                    {
                        _migrationOrderListDao.InsertItemShortName(billOrders[i]);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("删除订单" + billOrders[i].Id + "失败:" + ex); ;
                    }
                    lock (_lockobj)
                    {
                        _curIndex++;
                        FireProgressChangedSafe();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("删除订单失败:" + ex);
            }


        }

        /// <summary>
        /// Same per-row steps as InsertOrderProduct, for logistics number counts, the last section
        /// InsertOrders copies.
        /// </summary>
        public void InsertLogisticsNoCount(IList<Bill_LogisticsNoCount> billOrders)
        {
            try
            {
                if (billOrders == null || billOrders.Count < 1)
                {
                    return;
                }
                for (int i = 0; i < billOrders.Count; i++)
                {
                    if (!_inExc)
                    {
                        return;
                    }
                    try
                    {
                        _migrationOrderListDao.InsertLogisticsNoCount(billOrders[i]);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("删除订单" + billOrders[i].Id + "失败:" + ex); ;
                    }
                    lock (_lockobj)
                    {
                        _curIndex++;
                        FireProgressChangedSafe();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("删除订单失败:" + ex);
            }
        }
       
        #endregion

        #region 数据迁移进度事件

        /// <summary>
        /// Raised once per processed row with _curIndex and a text giving the total, added and
        /// remaining rows. With _countNum 38 and _curIndex 10, that is 38, 10 and 28.
        /// </summary>
        public event ProgressChanged CheckProgressChanged;
        private void FireProgressChanged()
        {
            if (CheckProgressChanged != null)
            {
                CheckProgressChanged.Invoke(this._curIndex, "共 " + _countNum + " 条订单," + "已添加 " + _curIndex + " 条，剩余 " + (_countNum - _curIndex) + "条!");
            }
            // _curIndex keeps growing across sections, so it is compared against the grand total
            // and the finish event fires once, when the last row of all sections is reached.
            if (_curIndex == _countNum)
            {
                FireUpdateFinishedSafe();
            }
        }
        delegate void FireProgressChangedDel();
        /// <summary>
        /// Off the owning thread, this passes FireProgressChanged to ToolServer.InvokeLabel.Invoke,
        /// which waits until the handlers return. On that thread it calls the method directly.
        /// </summary>
        private void FireProgressChangedSafe()
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressChangedDel fdel = new FireProgressChangedDel(FireProgressChanged);
                ToolServer.InvokeLabel.Invoke(fdel);
            }
            else
            {
                FireProgressChanged();
            }
        }

        /// <summary>
        /// Raised by the worker's finally block, by Stop, when there are no orders to copy, and
        /// when _curIndex reaches _countNum. Handlers may therefore see it more than once in one
        /// run.
        /// </summary>
        public event DeleteFinished UpdateFinished;

        private void FireUpdateFinished()
        {
            if (UpdateFinished != null)
            {
                UpdateFinished.Invoke(this._curIndex, "共 " + _countNum + " 条订单," + "已添加 " + _curIndex + " 条，剩余 " + (_countNum - _curIndex) + "条!");

            }
        }
        delegate void FireUpdateFinishedDel();
        /// <summary>
        /// Same thread handling as FireProgressChangedSafe, for UpdateFinished.
        /// </summary>
        private void FireUpdateFinishedSafe()
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireUpdateFinishedDel fdel = new FireUpdateFinishedDel(FireUpdateFinished);
                ToolServer.InvokeLabel.Invoke(fdel);
            }
            else
            {
                FireUpdateFinished();
            }
        }

        #endregion
    }
}
