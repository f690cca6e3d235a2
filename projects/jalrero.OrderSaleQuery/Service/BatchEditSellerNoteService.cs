/*
 * Loads orders with product summaries for seller-note editing and writes edited orders back on two
 * background threads, reporting progress and completion through two events. Update splits the list
 * by even and odd index and starts one thread for each non-empty half. Each thread calls UpdateNew
 * per order, counts it under a static lock and raises progress; the count reaching the total
 * raises the finished event. Events are raised on the thread that owns ToolServer.InvokeLabel when
 * it requires invoking, and Stop clears a flag the threads check before each order.
 */
using System;
using System.Collections.Generic;
using jalrero.Common;
using jalrero.OrderSaleQuery.Common;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IDao;
using jalrero.OrderSaleQuery.IService;
using jalrero.Tool;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.OrderSaleQuery.Service
{
    public class BatchEditSellerNoteService : IBatchEditSellerNoteService, IServiceBase
    {
        private readonly IBatchEditSellerNoteDao _batchEditSellerNoteDao;
        private string productName = "";
        public BatchEditSellerNoteService(IBatchEditSellerNoteDao batchEditSellerNoteDao)
        {
            this._batchEditSellerNoteDao = batchEditSellerNoteDao;
        }

        public IList<Bill_order> GetBillOrders(IList<int> orderCode, out Dictionary<int, string> dicInfo)
        {
            dicInfo = new Dictionary<int, string>();
            IList<Bill_order> billOrders = null;
            try
            {
                billOrders = _batchEditSellerNoteDao.GetBillOrders(orderCode);
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取订单表失败:" + ex);
            }
            // An empty order list returns null just as a failed query does; dicInfo is still a new
            // empty dictionary.
            if (billOrders == null || billOrders.Count < 1)
            {
                return null;
            }
            foreach (var billOrder in billOrders)
            {
                _billOrderProductsList = null;
                try
                {
                    // This writes a shared field, so two concurrent calls on the same instance
                    // would overwrite each other's product list. It is cleared first, so if this
                    // call throws the list stays empty.
                    _billOrderProductsList = _batchEditSellerNoteDao.GetBillOrderProduct(billOrder.Id);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("获取订单商品表失败:" + ex);
                }
                if (_billOrderProductsList != null && _billOrderProductsList.Count > 0)
                {
                    if (_billOrderProductsList.Count == 1)
                    {
                        productName = _billOrderProductsList[0].Productname;
                    }
                    if (_billOrderProductsList.Count > 1)
                    {
                        productName = "[多件] ";
                        foreach (var item in _billOrderProductsList)
                        {
                            productName = productName + item.Productname + " ;";
                        }
                    }
                    // A single product gives its bare name. Two or more give the "[多件] " prefix
                    // followed by each name and " ;", with the last semicolon removed.
                    dicInfo[billOrder.Id] = productName.TrimEnd(';');
                }
                else
                {
                    dicInfo[billOrder.Id] = "";
                }
            }
            return billOrders;
        }
        /// <summary>
        /// Passes straight to the DAO with no logging or summaries, so DAO exceptions reach the
        /// caller.
        /// </summary>
        public IList<Bill_order> GetBillOrders(IList<int> orderCode)
        {
            return _batchEditSellerNoteDao.GetBillOrders(orderCode);
        }
        /// <summary>
        /// Same as the first overload, with sysId passed to both the order query and each product
        /// query.
        /// </summary>
        public IList<Bill_order> GetBillOrders(int sysId, IList<int> orderCode, out Dictionary<int, string> dicInfo)
        {
            dicInfo = new Dictionary<int, string>();
            IList<Bill_order> billOrders = null;
            try
            {
                billOrders = _batchEditSellerNoteDao.GetBillOrders(sysId, orderCode);
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取订单表失败:" + ex);
            }
            if (billOrders == null || billOrders.Count < 1)
            {
                return null;
            }
            foreach (var billOrder in billOrders)
            {
                _billOrderProductsList = null;
                try
                {
                    _billOrderProductsList = _batchEditSellerNoteDao.GetBillOrderProduct(sysId, billOrder.Id);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("获取订单商品表失败:" + ex);
                }
                if (_billOrderProductsList != null && _billOrderProductsList.Count > 0)
                {
                    if (_billOrderProductsList.Count == 1)
                    {
                        productName = _billOrderProductsList[0].Productname;
                    }
                    if (_billOrderProductsList.Count > 1)
                    {
                        productName = "[多件] ";
                        foreach (var item in _billOrderProductsList)
                        {
                            productName = productName + item.Productname + " ;";
                        }
                    }
                    dicInfo[billOrder.Id] = productName.TrimEnd(';');
                }
                else
                {
                    dicInfo[billOrder.Id] = "";
                }
            }
            return billOrders;
        }

        /// <summary>
        /// Same pass-through as above, scoped by sysId.
        /// </summary>
        public IList<Bill_order> GetBillOrders(int sysId, IList<int> orderCode)
        {
            return _batchEditSellerNoteDao.GetBillOrders(sysId, orderCode);
        }


        /// <summary>
        /// Static, so this lock is shared by every instance, not just by the two threads of one
        /// Update call.
        /// </summary>
        private static readonly Object _lockobj = new object();
        private IList<Bill_orderProduct> _billOrderProductsList;
        /// <summary>
        /// Orders processed so far across both worker threads, failed ones included; it changes
        /// only inside the lock.
        /// </summary>
        int _curIndex;
        /// <summary>
        /// Cleared by Stop. Each worker checks it before every order and returns when it is false.
        /// </summary>
        bool _inExc;
        /// <summary>
        /// Size of the list given to Update; compared with _curIndex to detect completion.
        /// </summary>
        int _totalCount;
        public void Update(IList<Bill_order> billOrdersList)
        {
            // Reset first so that a new run counts from zero, even when the list is empty.
            _curIndex = 0;
            if (billOrdersList == null || billOrdersList.Count < 1)
            {
                // Nothing to update: the finished event fires at once and no thread starts.
                FireUpdateFinishedSafe();
                return;
            }
            IList<Bill_order> billOrders1 = new List<Bill_order>();
            IList<Bill_order> billOrders2 = new List<Bill_order>();
            // Example: five orders put indices 0, 2 and 4 in the first list and indices 1 and 3 in
            // the second.
            for (int i = 0; i < billOrdersList.Count; i++)
            {
                if (i % 2 == 0)
                {
                    billOrders1.Add(billOrdersList[i]);
                }
                if (i % 2 == 1)
                {
                    billOrders2.Add(billOrdersList[i]);
                }
            }
            // Set before any thread starts, so progress is always compared with the full count.
            _totalCount = billOrdersList.Count;
            // Set to true before the threads start, so a flag left false by an earlier Stop does
            // not end the new run at once.
            _inExc = true;
            if (billOrders1.Count > 0)
            {
                var thread1 = new System.Threading.Thread(UpdateRemark) { IsBackground = true };
                thread1.Start(billOrders1);
            }
            // A one-order list leaves this list empty, so only one thread runs.
            if (billOrders2.Count > 0)
            {
                var thread2 = new System.Threading.Thread(UpdateRemark) { IsBackground = true };
                thread2.Start(billOrders2);
            }
        }
        public void Stop()
        {
            _inExc = false;
        }
        private void UpdateRemark(object billOrder)
        {
            try
            {
                var billOrders = billOrder as IList<Bill_order>;
                if (billOrders == null || billOrders.Count < 1)
                {
                    FireUpdateFinishedSafe();
                    return;
                }
                for (int i = 0; i < billOrders.Count; i++)
                {
                    // Stop takes effect only between orders; an UpdateNew call already running
                    // finishes. A stopped run never reaches the total, so the finished event is
                    // not raised.
                    if (!_inExc) return;
                    try
                    {
                        _batchEditSellerNoteDao.UpdateNew(billOrders[i]);
                    }
                    catch (Exception ex)
                    {
                        // A failed order is logged and then counted like a success, so progress
                        // still reaches the total.
                        Log.WriteLog("修改订单" + billOrders[i].Id + "失败:" + ex);
                    }
                    // The increment and the progress event run under one lock. Each raised count
                    // is therefore distinct, and only the last order makes _curIndex equal
                    // _totalCount, so finished is raised once.
                    lock (_lockobj)
                    {
                        _curIndex++;
                        FireProgressChangedSafe();
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches failures outside the per-order handling, such as an exception thrown by
                // a progress handler.
                Log.WriteLog("修改订单失败:" + ex);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.Abort();
            }
        }

        public bool UploadRemark(Bill_order billOrder)//已作废
        {
            return true;
        }

        /// <summary>
        /// Maps ids 1 to 5 to colour names; any other id gives an empty string.
        /// </summary>
        private string GetdealNoteType(int typeId)
        {
            switch (typeId)
            {
                case 1:
                    return "RED";

                case 2:
                    return "YELLOW";

                case 3:
                    return "GREEN";

                case 4:
                    return "BLUE";

                case 5:
                    return "PINK";

                default:
                    return "";
            }
        }

        private delegate void FireProgressChangedDel();
        private void FireProgressChanged()
        {
            if (_progressChangedHandler != null)
            {
                // Example: a total of 5 with 3 done reports index 3 and a message built from 5, 3
                // and 5 − 3 = 2.
                _progressChangedHandler(_curIndex, "共 " + _totalCount + " 条订单,已修改 " + _curIndex + " 条，剩余 " + (_totalCount - _curIndex) + "条!");
            }
            if (_curIndex >= _totalCount)
            {
                FireUpdateFinishedSafe();
            }
        }
        private void FireProgressChangedSafe()
        {
            // When called off the UI thread, Invoke runs the handler on the thread that owns
            // InvokeLabel. It blocks the worker until the handler returns, and the worker still
            // holds the lock during that time.
            if (Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired)
            {
                var d = new FireProgressChangedDel(FireProgressChanged);
                Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.Invoke(d);
            }
            else
            {
                FireProgressChanged();
            }
        }

        private delegate void FireUpdateFinishedDel();
        private void FireUpdateFinished()
        {
            if (_updateFinishedHandler != null)
            {
                _updateFinishedHandler();
            }
        }
        private void FireUpdateFinishedSafe()
        {
            if (Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired)
            {
                var d = new FireUpdateFinishedDel(FireUpdateFinished);
                Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.Invoke(d);
            }
            else
            {
                FireUpdateFinished();
            }
        }

        #region IBatchEditSellerNoteService 成员
        /// <summary>
        /// Backing field for the custom event accessors. FireProgressChanged invokes it directly,
        /// and null means no subscriber.
        /// </summary>
        private CheckProgressChanged _progressChangedHandler;
        public event CheckProgressChanged CheckProgressChanged
        {
            add { _progressChangedHandler = (CheckProgressChanged)Delegate.Combine(_progressChangedHandler, value); }
            remove { _progressChangedHandler = (CheckProgressChanged)Delegate.Remove(_progressChangedHandler, value); }
        }

        /// <summary>
        /// Backing field read by FireUpdateFinished; null means no subscriber.
        /// </summary>
        private UpdateFinished _updateFinishedHandler;
        public event UpdateFinished UpdateFinished
        {
            add { _updateFinishedHandler = (UpdateFinished)Delegate.Combine(_updateFinishedHandler, value); }
            remove { _updateFinishedHandler = (UpdateFinished)Delegate.Remove(_updateFinishedHandler, value); }
        }
        #endregion
    }
}
