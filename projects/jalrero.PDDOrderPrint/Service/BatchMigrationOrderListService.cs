/*
 * Copies rows from six tables (orders, order products, delivery addresses, item short names, SKU
 * short names, logistics) through the injected DAO on one background thread, then reports progress
 * and completion to the UI through two events. The no-argument InsertOrderList resets the shared
 * counter, totals the rows of all six tables into _countNum, raises _inExc and starts InsertOrders
 * on a new thread. InsertOrders walks the tables in a fixed order. For each table it fetches
 * numbered pages and hands each page to the matching Insert method, which writes one row at a
 * time. Each row written or failed bumps _curIndex under a static lock and raises
 * CheckProgressChanged, marshalled onto the thread that owns ToolServer.InvokeLabel. Stop aborts
 * registered threads, and clearing _inExc makes the loops return early.
 */
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IDao;
using jalrero.PDDOrderPrint.IService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Windows.Forms;
using Renrafen.CommonUtil;

namespace jalrero.PDDOrderPrint.Service
{
    /// <summary>
    /// 用新的订单插入订单列表服务
    /// </summary>
    public class BatchMigrationOrderListService : IBatchMigrationOrderListService, IServiceBase
    {
        /// <summary>
        /// 批量处理锁
        /// </summary>
        private static readonly object _lockobj = new object();
        /// <summary>
        /// 线程锁
        /// </summary>
        private static readonly object _lockOrder = new object();
        /// <summary>
        /// 线程数
        /// </summary>
        private static int _CurrentThreadCount = 0;
        private static object _lockThreadCount = new object();

        /// <summary>
        /// 线程列表
        /// </summary>
        private static Dictionary<int, Thread> _threadList = new Dictionary<int, Thread>();

        /// <summary>
        /// 当前下载到第几条订单
        /// </summary>
        private int _curIndex = 0;
        /// <summary>
        /// 订单下载是否进行中
        /// </summary>
        private bool _inExc = false;
        /// <summary>
        /// 查询到的总数
        /// </summary>
        private int _totalCount = 0;
        /// <summary>
        /// 需要下载的总数
        /// </summary>
        private int _countNum = 0;

        /// <summary>
        /// Supplies every row count, every page of rows and every single-row insert used here; set
        /// once by the constructor.
        /// </summary>
        private IBatchMigrationOrderListDao _migrationOrderListDao;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="migrationOderListDao"></param>
        public BatchMigrationOrderListService(IBatchMigrationOrderListDao migrationOderListDao)
        {
            this._migrationOrderListDao = migrationOderListDao;
        }

        /// <summary>
        /// Runs on the worker thread started by InsertOrderList(). The orders table relies on
        /// _totalCount already being set by the caller, while each later table reloads _totalCount
        /// from its own DAO count just before paging it. The tables are processed strictly one
        /// after another, each fully paged before the next begins.
        /// </summary>
        private void InsertOrders()
        {
            try
            {
                #region 订单表
                //还需要下载的订单数量
                var count = this._totalCount / 5000;
                // Page count is the ceiling of rows over 5000. For example, 12001 rows gives 12001
                // / 5000 = 2 with remainder 2001, so count becomes 3 and pages 1, 2 and 3 are
                // requested; 0 rows gives 0 pages and the loop is skipped.
                if (this._totalCount % 5000 > 0)
                    count++;
                for (var i = 1; i <= count; i++)
                {
                    // Stop flag is checked once per page here; the per-table Insert methods also
                    // check it per row, except InsertOrderList(IList), which does not.
                    if (!(this._inExc))
                        break;
                    // Pages are numbered from 1, matching the loop start, and the page number
                    // alone selects which rows the DAO returns.
                    IList<Bill_order> billOrdersList = _migrationOrderListDao.GetOrderList(i);
                    InsertOrderList(billOrdersList);
                }
                #endregion

                #region 订单商品表
                //还需要下载的订单数量
                this._totalCount = this.GetOrderProductCount();
                // Same ceiling-of-5000 page count as the orders table, applied to the
                // order-product count just read.
                count = this._totalCount / 5000;
                if (this._totalCount % 5000 > 0)
                    count++;
                for (var i = 1; i <= count; i++)
                {
                    if (!(this._inExc))
                        break;
                    IList<Bill_orderProduct> billOrderProductList = _migrationOrderListDao.GetOrderProduct(i);
                    InsertOrderProduct(billOrderProductList);
                }
                #endregion

                #region 收货地址表
                //还需要下载的订单数量
                this._totalCount = this.GetDeliveryAddressCount();
                count = this._totalCount / 5000;
                if (this._totalCount % 5000 > 0)
                    count++;
                for (var i = 1; i <= count; i++)
                {
                    if (!(this._inExc))
                        break;
                    IList<Bill_deliveryAddress> billOrderProductList = _migrationOrderListDao.GetDeliveryAddress(i);
                    InsertDeliveryAddress(billOrderProductList);
                }
                #endregion

                #region 商品简称表
                //还需要下载的订单数量
                this._totalCount = this.GetItemShortNameCount();
                count = this._totalCount / 5000;
                if (this._totalCount % 5000 > 0)
                    count++;
                for (var i = 1; i <= count; i++)
                {
                    if (!(this._inExc))
                        break;
                    IList<Bill_itemShortName> billOrderProductList = _migrationOrderListDao.GetItemShortName(i);
                    InsertItemShortName(billOrderProductList);
                }
                #endregion

                #region sku简称表
                //还需要下载的订单数量
                this._totalCount = this.GetSkuShortNameCount();
                count = this._totalCount / 5000;
                if (this._totalCount % 5000 > 0)
                    count++;
                for (var i = 1; i <= count; i++)
                {
                    if (!(this._inExc))
                        break;
                    IList<Bill_skuShortName> billOrderProductList = _migrationOrderListDao.GetSkuShortName(i);
                    InsertSkuShortName(billOrderProductList);
                }
                #endregion

                #region 物流表
                //还需要下载的订单数量
                this._totalCount = this.GetLogisticsNoCount();
                count = this._totalCount / 5000;
                if (this._totalCount % 5000 > 0)
                    count++;
                for (var i = 1; i <= count; i++)
                {
                    if (!(this._inExc))
                        break;
                    IList<Bill_LogisticsNoCount> billOrderProductList = _migrationOrderListDao.GetLogisticsNoCount(i);
                    InsertLogisticsNoCount(billOrderProductList);
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Any exception that escapes a table inserter ends the whole run here, so later
                // tables are not processed.
                Log.WriteLog(ex);
                // The finally block still runs after this return.
                return;
            }
            finally
            {
                // Completion is raised on every exit path: normal end, early break on a cleared
                // _inExc, or an exception. UpdateFinished can therefore fire again after
                // FireProgressChanged has already raised it on reaching _countNum.
                this.FireUpdateFinishedSafe();

                // Ends the worker thread from inside itself once completion has been reported.
                Thread.CurrentThread.Abort();
            }
        }

        public void InsertOrderList(IList<Bill_order> billOrdersList)
        {
            // Times one page of orders and logs the elapsed seconds after the page is done.
            DateTime beginTime = DateTime.Now;

            // A null list throws here, which escapes to the catch in InsertOrders; an empty list
            // just logs a near-zero time.
            foreach (var item in billOrdersList)
            {
                InsertOrder(item);
            }
            DateTime endTime = DateTime.Now;

            TimeSpan ts = endTime - beginTime;
            var m = ts.TotalSeconds;
            Log.WriteLog("执行一次需要:" + m.ToString() + "秒");
        }

        public void Stop()
        {
            try
            {
                // Keys are copied first so the dictionary is not enumerated directly while its
                // threads are aborted.
                List<int> threadIdList = new List<int>(_threadList.Keys);
                for (int i = 0; i < threadIdList.Count; i++)
                {
                    if (_threadList[threadIdList[i]].IsAlive || _threadList[threadIdList[i]] != null)
                    {
                        _threadList[threadIdList[i]].Abort();
                    }
                }
            }
            catch
            {
                // _inExc is cleared only when an exception escapes the abort loop; otherwise the
                // loops end through the aborted thread.
                _inExc = false;
            }

            // Completion is reported even when no thread was running.
            FireUpdateFinishedSafe();
        }

        /// <summary>
        /// 获取待插入列表数量
        /// </summary>
        /// <returns></returns>
        public int GetOrderListCount()
        {
            return this._migrationOrderListDao.GetOrderListCount();
        }

        public int GetOrderProductCount()
        {
            return this._migrationOrderListDao.GetOrderProductCount();
        }

        public int GetDeliveryAddressCount()
        {
            return this._migrationOrderListDao.GetDeliveryAddressCount();
        }

        public int GetItemShortNameCount()
        {
            return this._migrationOrderListDao.GetItemShortNameCount();
        }

        public int GetSkuShortNameCount()
        {
            return this._migrationOrderListDao.GetSkuShortNameCount();
        }

        public int GetLogisticsNoCount()
        {
            return this._migrationOrderListDao.GetLogisticsNoCount();
        }

        /// <summary>
        /// 开始批量处理
        /// </summary>
        public void InsertOrderList()
        {
            // Progress restarts from zero for each batch run; the counter is shared by all six
            // tables.
            this._curIndex = 0;
            //批量处理订单列表数量： 需要下载的总数
            this._totalCount = this.GetOrderListCount();
            //插入总数
            this._countNum = this.GetOrderListCount() + this.GetOrderProductCount() + this.GetDeliveryAddressCount() + this.GetItemShortNameCount() + this.GetSkuShortNameCount() + this.GetLogisticsNoCount();
            // Set before the thread starts so the first check in InsertOrders sees it as running.
            this._inExc = true;
            // Only the orders count decides whether a run starts. With zero orders, no rows from
            // the other five tables are copied and completion fires at once.
            if (this._totalCount > 0)
            {
                Thread thread = new Thread(InsertOrders);
                // The id is assigned when the Thread object is constructed. The guard avoids a
                // duplicate-key exception if a reused id is still registered, since entries are
                // never removed.
                if (!_threadList.ContainsKey(thread.ManagedThreadId))
                {
                    _threadList.Add(thread.ManagedThreadId, thread);
                }
                // A background thread does not keep the process alive if the UI exits mid-run.
                thread.IsBackground = true;
                thread.Start();
            }
            else
            {
                this.FireUpdateFinishedSafe();
            }
        }

        /// <summary>
        /// 插入批量订单到列表
        /// </summary>
        /// <param name="order"></param>
        public void InsertOrder(Bill_order order)
        {

            try
            {
                try
                {
                    // A failed insert is logged and still counted below, so failures advance
                    // _curIndex and the run can still reach _countNum.
                    _migrationOrderListDao.InsertOrderData(order);
                }
                catch (Exception ex)
                {
                    // On a failed insert, progress is raised twice: once here and once after the
                    // increment below.
                    this.FireProgressChangedSafe();
                    Log.WriteLog("删除订单" + order.Id + "失败:" + ex);
                }
                // 考虑到各个订单的长短不同,用页数来做进度,也会有极小的差别
                Object thisLock = _lockobj;
                // Monitor.Enter and Exit in try/finally behave like a lock block. Because _lockobj
                // is static, increments from any instance are serialized.
                Monitor.Enter(thisLock);
                try
                {
                    // The event is raised while the lock is held. When marshalled, Invoke blocks
                    // until the UI thread has run it.
                    this._curIndex = this._curIndex + 1;
                    this.FireProgressChangedSafe();
                }
                finally
                {
                    Monitor.Exit(thisLock);
                }
            }
            catch (Exception ex)
            {
                // Reports a fixed message with index 0 rather than the live counters, then logs
                // the failure.
                this.CheckProgressChanged(0, "共 " + "100" + " 条订单,已写入 " + "0" + " 条，剩余 " + 0 + "条!");

                Log.WriteLog("删除订单失败:" + ex);
            }
        }
        /// <summary>
        /// 插入批量订单到订单商品
        /// </summary>
        /// <param name="billOrders"></param>
        public void InsertOrderProduct(IList<Bill_orderProduct> billOrders)
        {
            try
            {

                // A null or empty page returns without raising progress, so _curIndex does not
                // advance for it.
                if (billOrders == null || billOrders.Count < 1)
                    return;
                for (int i = 0; i < billOrders.Count; i++)
                {
                    // Returns mid-page when a stop is requested; InsertOrders then sees _inExc
                    // cleared and breaks before the next page.
                    if (!this._inExc)
                        return;


                    try
                    {
                        // Per-row failures are caught here and do not stop the remaining rows of
                        // the page.
                        _migrationOrderListDao.InsertOrderProduct(billOrders[i]);

                    }
                    catch (Exception ex)
                    {
                        this.FireProgressChangedSafe();

                        Log.WriteLog("删除订单" + billOrders[i].Id + "失败:" + ex);
                    }
                    // 考虑到各个订单的长短不同,用页数来做进度,也会有极小的差别
                    Object thisLock = _lockobj;
                    Monitor.Enter(thisLock);
                    try
                    {
                        this._curIndex = this._curIndex + 1;
                        this.FireProgressChangedSafe();
                    }
                    finally
                    {
                        Monitor.Exit(thisLock);
                    }


                }
            }
            catch (Exception ex)
            {
                this.CheckProgressChanged(0, "共 " + "100" + " 条订单,已写入 " + "0" + " 条，剩余 " + 0 + "条!");

                Log.WriteLog("删除订单失败:" + ex);
            }
        }
        /// <summary>
        /// 插入批量订单到收货地址
        /// </summary>
        /// <param name="billOrders"></param>
        public void InsertDeliveryAddress(IList<Bill_deliveryAddress> billOrders)
        {
            try
            {

                // Same null-or-empty early return as the other table inserters; nothing is counted
                // for such a page.
                if (billOrders == null || billOrders.Count < 1)
                    return;
                for (int i = 0; i < billOrders.Count; i++)
                {
                    if (!this._inExc)
                        return;


                    try
                    {
                        // Each address row is inserted on its own, and a failure is logged with
                        // that row's Id.
                        _migrationOrderListDao.InsertDeliveryAddress(billOrders[i]);

                    }
                    catch (Exception ex)
                    {
                        this.FireProgressChangedSafe();

                        Log.WriteLog("删除订单" + billOrders[i].Id + "失败:" + ex);
                    }
                    // 考虑到各个订单的长短不同,用页数来做进度,也会有极小的差别
                    Object thisLock = _lockobj;
                    Monitor.Enter(thisLock);
                    try
                    {
                        this._curIndex = this._curIndex + 1;
                        this.FireProgressChangedSafe();
                    }
                    finally
                    {
                        Monitor.Exit(thisLock);
                    }


                }
            }
            catch (Exception ex)
            {
                this.CheckProgressChanged(0, "共 " + "100" + " 条订单,已写入 " + "0" + " 条，剩余 " + 0 + "条!");

                Log.WriteLog("删除订单失败:" + ex);
            }
        }
        /// <summary>
        /// 插入批量订单到商品简称
        /// </summary>
        /// <param name="billOrders"></param>
        public void InsertItemShortName(IList<Bill_itemShortName> billOrders)
        {
            try
            {

                // A null or empty page of item short names returns at once without counting
                // anything.
                if (billOrders == null || billOrders.Count < 1)
                    return;
                for (int i = 0; i < billOrders.Count; i++)
                {
                    if (!this._inExc)
                        return;


                    try
                    {
                        // Each item short-name row is counted toward _curIndex whether or not this
                        // insert succeeds.
                        _migrationOrderListDao.InsertItemShortName(billOrders[i]);

                    }
                    catch (Exception ex)
                    {
                        this.FireProgressChangedSafe();

                        Log.WriteLog("删除订单" + billOrders[i].Id + "失败:" + ex);
                    }
                    // 考虑到各个订单的长短不同,用页数来做进度,也会有极小的差别
                    Object thisLock = _lockobj;
                    Monitor.Enter(thisLock);
                    try
                    {
                        this._curIndex = this._curIndex + 1;
                        this.FireProgressChangedSafe();
                    }
                    finally
                    {
                        Monitor.Exit(thisLock);
                    }


                }
            }
            catch (Exception ex)
            {
                this.CheckProgressChanged(0, "共 " + "100" + " 条订单,已写入 " + "0" + " 条，剩余 " + 0 + "条!");

                Log.WriteLog("删除订单失败:" + ex);
            }
        }
        /// <summary>
        /// 插入批量订单到sku简称
        /// </summary>
        /// <param name="billOrders"></param>
        public void InsertSkuShortName(IList<Bill_skuShortName> billOrders)
        {
            try
            {

                // A null or empty page of SKU short names returns at once without counting
                // anything.
                if (billOrders == null || billOrders.Count < 1)
                    return;
                for (int i = 0; i < billOrders.Count; i++)
                {
                    if (!this._inExc)
                        return;


                    try
                    {
                        // A failure here is logged and the loop moves on to the next SKU
                        // short-name row.
                        _migrationOrderListDao.InsertSkuShortName(billOrders[i]);

                    }
                    catch (Exception ex)
                    {
                        this.FireProgressChangedSafe();

                        Log.WriteLog("删除订单" + billOrders[i].Id + "失败:" + ex);
                    }
                    // 考虑到各个订单的长短不同,用页数来做进度,也会有极小的差别
                    Object thisLock = _lockobj;
                    Monitor.Enter(thisLock);
                    try
                    {
                        this._curIndex = this._curIndex + 1;
                        this.FireProgressChangedSafe();
                    }
                    finally
                    {
                        Monitor.Exit(thisLock);
                    }


                }
            }
            catch (Exception ex)
            {
                this.CheckProgressChanged(0, "共 " + "100" + " 条订单,已写入 " + "0" + " 条，剩余 " + 0 + "条!");

                Log.WriteLog("删除订单失败:" + ex);
            }
        }
        /// <summary>
        /// 插入批量订单到物流
        /// </summary>
        /// <param name="billOrders"></param>
        public void InsertLogisticsNoCount(IList<Bill_LogisticsNoCount> billOrders)
        {
            try
            {

                // A null or empty page of logistics rows returns at once without counting
                // anything.
                if (billOrders == null || billOrders.Count < 1)
                    return;
                for (int i = 0; i < billOrders.Count; i++)
                {
                    if (!this._inExc)
                        return;


                    try
                    {
                        // Logistics rows are the last table in InsertOrders, so their counts
                        // usually bring _curIndex up to _countNum.
                        _migrationOrderListDao.InsertLogisticsNoCount(billOrders[i]);

                    }
                    catch (Exception ex)
                    {
                        this.FireProgressChangedSafe();

                        Log.WriteLog("删除订单" + billOrders[i].Id + "失败:" + ex);
                    }
                    // 考虑到各个订单的长短不同,用页数来做进度,也会有极小的差别
                    Object thisLock = _lockobj;
                    Monitor.Enter(thisLock);
                    try
                    {
                        this._curIndex = this._curIndex + 1;
                        this.FireProgressChangedSafe();
                    }
                    finally
                    {
                        Monitor.Exit(thisLock);
                    }


                }
            }
            catch (Exception ex)
            {
                this.CheckProgressChanged(0, "共 " + "100" + " 条订单,已写入 " + "0" + " 条，剩余 " + 0 + "条!");

                Log.WriteLog("删除订单失败:" + ex);
            }
        }

        /// <summary>
        /// 通知 单条更新回调 Progress
        /// </summary>
        private void FireProgressChanged()
        {
            // The message states the total, the number added so far and the remainder. For
            // example, with _countNum 12000 and _curIndex 3000 it reports 9000 remaining.
            if (this.CheckProgressChanged != null)
                this.CheckProgressChanged(this._curIndex, "共 " + this._countNum.ToString() + " 条订单,已添加 " + this._curIndex + " 条，剩余 " + (this._countNum - this._curIndex) + "条!");
            // _curIndex keeps counting across all tables and is never reset between them.
            // _countNum holds the row count of all tables, so completion fires once the running
            // total reaches it.
            if (this._curIndex == this._countNum)
                this.FireUpdateFinishedSafe();
        }
        private delegate void FireProgressChangedDel();
        /// <summary>
        /// 安全调用 Progress
        /// </summary>
        private void FireProgressChangedSafe()
        {
            // Called from the worker thread, InvokeRequired is true, so the call runs
            // synchronously on the UI thread that owns InvokeLabel; from the UI thread it runs
            // directly.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressChangedDel d = new FireProgressChangedDel(this.FireProgressChanged);
                ToolServer.InvokeLabel.Invoke(d);
            }
            else
                this.FireProgressChanged();
        }
        /// <summary>
        /// 全部更新完毕回调 UpdateFinished
        /// </summary>
        private void FireUpdateFinished()
        {
            // Uses the same counters as the progress message, so a run ended by Stop or an
            // exception reports a remainder above zero.
            if (this.UpdateFinished != null)
                this.UpdateFinished(this._curIndex, "共 " + this._countNum.ToString() + " 条订单,已添加 " + this._curIndex + " 条，剩余 " + (this._countNum - this._curIndex) + "条!");
        }
        private delegate void FireUpdateFinishedDel();
        /// <summary>
        /// 安全调用 UpdateFinished
        /// </summary>
        private void FireUpdateFinishedSafe()
        {
            // Same marshalling as FireProgressChangedSafe, so UpdateFinished handlers always run
            // on the thread that owns InvokeLabel.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireUpdateFinishedDel d = new FireUpdateFinishedDel(this.FireUpdateFinished);
                ToolServer.InvokeLabel.Invoke(d);
            }
            else
                this.FireUpdateFinished();
        }
        /// <summary>
        /// 进度改变
        /// </summary>
        public event jalrero.PDDOrderPrint.IService.ProgressChanged CheckProgressChanged;
        /// <summary>
        /// 插入完成
        /// </summary>
        public event jalrero.PDDOrderPrint.IService.DeleteFinished UpdateFinished;
    }
}
