// BatchEditSellerNoteService: the seller note service of BatchEditSellerNotePresenter (the list's 批量修改备注 and the detail's note): saves the note and
// flag in the tool (none of the platform's factory calls takes a note); no part of this tool holds it, written after the
// Kuaishou tool's copy (part 109), with one worker (the tool's SQLite database takes one writer at a time) and its upload that does nothing.
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IDao;
using jalrero.DYDDOrderPrint.IService;
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace jalrero.DYDDOrderPrint.Service
{
    /// <summary>
    /// 批量修改卖家留言
    /// </summary>
    public class BatchEditSellerNoteService : IBatchEditSellerNoteService, Renrafen.ToolBox.Common.IServiceBase
    {
        #region 字段

        private static readonly object _lockobj = new object();
        private readonly IBatchEditSellerNoteDao _batchEditSellerNoteDao;
        private int _curIndex;
        private bool _inExc;
        private int _totalCount;

        private IList<Bill_orderProduct> billOrderProductsList;
        private string productName = "";
        #endregion 字段

        #region 构造函数

        public BatchEditSellerNoteService(IBatchEditSellerNoteDao batchEditSellerNoteDao)
        {
            _batchEditSellerNoteDao = batchEditSellerNoteDao;
        }

        #endregion 构造函数

        /// <summary>
        /// Same product name summary as the other edit services. Unlike them, an empty order list
        /// also returns null.
        /// </summary>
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

            // A DAO failure and an empty result both give null here, while dicInfo is still an
            // empty dictionary.
            if (billOrders == null || billOrders.Count < 1)
            {
                return null;
            }

            foreach (var item in billOrders)
            {
                billOrderProductsList = null;
                try
                {
                    billOrderProductsList = _batchEditSellerNoteDao.GetBillOrderProduct(item.Id);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("获取订单商品表失败:" + ex);
                }

                if (billOrderProductsList != null && billOrderProductsList.Count > 0)
                {
                    if (billOrderProductsList.Count == 1)
                    {
                        productName = billOrderProductsList[0].Productname;
                    }

                    if (billOrderProductsList.Count > 1)
                    {
                        productName = "[多件] ";
                        foreach (var orderProduct in billOrderProductsList)
                        {
                            productName = productName + orderProduct.Productname + " ;";
                        }
                    }

                    // Several products give "[多件] A ;B " after trimming. A single product gives
                    // its plain name.
                    dicInfo[item.Id] = productName.TrimEnd(';');
                }
                else
                {
                    dicInfo[item.Id] = "";
                }
            }
            return billOrders;
        }

        /// <summary>
        /// 根据订单号获取订单信息
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        public IList<Bill_order> GetBillOrders(IList<int> orderCode)
        {
            return _batchEditSellerNoteDao.GetBillOrders(orderCode);
        }

        /// <summary>
        /// Saves and uploads the orders on one worker thread, reporting progress over the full count.
        /// </summary>
        public void Update(IList<Bill_order> billOrdersList)
        {
            _curIndex = 0;

            // With null or empty input, UpdateFinished is raised at once and no thread starts.
            if (billOrdersList == null || billOrdersList.Count < 1)
            {
                FireUpdateFinishedSafe();
                return;
            }

            // The total is set before the worker starts, so the first progress message has the
            // right denominator.
            _totalCount = billOrdersList.Count;

            _inExc = true;

            var thread = new Thread(UpdateRemark) { IsBackground = true };
            thread.Start(billOrdersList);
        }

        public void Stop()
        {
            _inExc = false;
        }

        public event CheckProgressChanged CheckProgressChanged;

        public event UpdateFinished UpdateFinished;

        /// <summary>
        /// Thread start callback. Each order counts as done even when its update fails, and the
        /// finally block aborts the calling thread.
        /// </summary>
        private void UpdateRemark(object billOrder)
        {
            try
            {
                IList<Bill_order> billOrders = billOrder as IList<Bill_order>;
                if (billOrders == null || billOrders.Count < 1)
                {
                    FireUpdateFinishedSafe();
                    return;
                }

                for (int i = 0; i < billOrders.Count; i++)
                {
                    // Returning early leaves the count below the total, so progress does not raise
                    // UpdateFinished.
                    if (!_inExc)
                        return;

                    try
                    {
                        _batchEditSellerNoteDao.Update(billOrders[i]);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("修改订单" + billOrders[i].Id + "失败:" + ex);
                    }
                    // The lock keeps the increment from the two workers serial. The UI is notified
                    // inside the lock through a blocking Invoke.
                    lock (_lockobj)
                    {
                        _curIndex++;
                        FireProgressChangedSafe();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("修改订单失败:" + ex);
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// Always returns true and does nothing with the order: the note stays in the tool.
        /// </summary>
        public bool UploadRemark(Bill_order billOrder)
        {
            return true;
        }

        /// <summary>
        /// Maps 1 to 5 onto color names. Any other id gives an empty string.
        /// </summary>
        #region 实现

        private delegate void FireProgressChangedDel();

        private void FireProgressChanged()
        {
            if (CheckProgressChanged != null)
            {
                CheckProgressChanged.Invoke(_curIndex,
                    "共 " + _totalCount + " 条订单,已修改 " + _curIndex + " 条，剩余 " + (_totalCount - _curIndex)
                    + "条!");
            }
            // Reaching the total is how a normal run reports completion. UpdateFinished carries no
            // arguments in this service.
            if (_curIndex >= _totalCount)
            {
                FireUpdateFinishedSafe();
            }
        }

        private void FireProgressChangedSafe()
        {
            // Control.Invoke runs the handler on the UI thread and blocks the worker until it
            // returns.
            if (Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired)
            {
                var fun = (FireProgressChangedDel)FireProgressChanged;
                Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.Invoke(fun);
            }
            else
            {
                FireProgressChanged();
            }
        }

        private delegate void FireUpdateFinishedDel();

        private void FireUpdateFinished()
        {
            if (UpdateFinished != null)
            {
                UpdateFinished.Invoke();
            }
        }

        private void FireUpdateFinishedSafe()
        {
            if (Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired)
            {
                var fun = (FireUpdateFinishedDel)FireUpdateFinished;
                Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.Invoke(fun);
            }
            else
            {
                FireUpdateFinished();
            }
        }

        #endregion 实现
    }
}
