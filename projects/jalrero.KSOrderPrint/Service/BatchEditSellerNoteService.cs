/*
 * Edits seller notes on orders in bulk. GetBillOrders loads orders with a product summary each.
 * Update splits the list across two background threads running UpdateRemark, which saves orders
 * one at a time and bumps the shared _curIndex under a lock. Progress and completion go out
 * through the CheckProgressChanged and UpdateFinished events, raised via ToolServer.InvokeLabel
 * when InvokeRequired. Stop only clears _inExc, so workers end at their next per-order check.
 */
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IDao;
using jalrero.KSOrderPrint.IService;
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace jalrero.KSOrderPrint.Service
{
    /// <summary>
    /// 批量修改卖家留言
    /// </summary>
    public class BatchEditSellerNoteService : IBatchEditSellerNoteService, Renrafen.ToolBox.Common.IServiceBase
    {
        #region 字段

        /// <summary>
        /// Static lock shared by all instances; serialises the counter increment and progress event
        /// across both worker threads.
        /// </summary>
        private static readonly object _lockobj = new object();
        private readonly IBatchEditSellerNoteDao _batchEditSellerNoteDao;
        /// <summary>
        /// Orders handled in the current run, failed saves included; reset by Update.
        /// </summary>
        private int _curIndex;
        /// <summary>
        /// Run flag checked before each order; cleared by Stop.
        /// </summary>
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
        /// Unlike the other batch services, this also returns null for an empty result. Each order
        /// Id maps to its single product name, or to "[多件] " followed by every name, or to an empty
        /// string when products are missing or the lookup failed.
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

            if (billOrders == null || billOrders.Count < 1)
            {
                return null;
            }

            foreach (var item in billOrders)
            {
                // Cleared so a failed lookup does not reuse the previous order's products.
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
        /// Orders are split by index parity between two threads: 4 orders give 0, 2 and 1, 3. A
        /// null or empty list raises completion at once. _inExc is set only after _totalCount,
        /// before any thread starts.
        /// </summary>
        public void Update(IList<Bill_order> billOrdersList)
        {
            _curIndex = 0;

            if (billOrdersList == null || billOrdersList.Count < 1)
            {
                FireUpdateFinishedSafe();
                return;
            }

            IList<Bill_order> billOrders = new List<Bill_order>();
            IList<Bill_order> billOrdersTwo = new List<Bill_order>();
            for (int i = 0; i < billOrdersList.Count; i++)
            {
                if (i % 2 == 0)
                {
                    billOrders.Add(billOrdersList[i]);
                }

                if (i % 2 == 1)
                {
                    billOrdersTwo.Add(billOrdersList[i]);
                }
            }
            _totalCount = billOrdersList.Count;

            _inExc = true;

            if (billOrders.Count > 0)
            {
                var thread = new Thread(UpdateRemark) { IsBackground = true };
                thread.Start(billOrders);
            }

            if (billOrdersTwo.Count > 0)
            {
                var thread = new Thread(UpdateRemark) { IsBackground = true };
                thread.Start(billOrdersTwo);
            }
        }

        /// <summary>
        /// Cooperative stop: running threads finish the order in progress, then return; no
        /// completion event is raised here.
        /// </summary>
        public void Stop()
        {
            _inExc = false;
        }

        public event CheckProgressChanged CheckProgressChanged;

        public event UpdateFinished UpdateFinished;

        /// <summary>
        /// Thread entry point taking an object. Each order counts toward progress even when its
        /// save throws, so the counter can reach the total and trigger completion.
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
                    // The lock keeps increments from the two threads from being lost and
                    // serialises the progress event.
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

        public bool UploadRemark(Bill_order billOrder)
        {
            return true;
        }

        /// <summary>
        /// Maps 1 to 5 to RED, YELLOW, GREEN, BLUE and PINK; any other value gives an empty string.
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

        #region 实现

        private delegate void FireProgressChangedDel();

        /// <summary>
        /// Message gives total, edited and remaining: total 8 with _curIndex 3 reports 5 remaining.
        /// Reaching the total raises completion.
        /// </summary>
        private void FireProgressChanged()
        {
            if (CheckProgressChanged != null)
            {
                CheckProgressChanged.Invoke(_curIndex,
                    "共 " + _totalCount + " 条订单,已修改 " + _curIndex + " 条，剩余 " + (_totalCount - _curIndex)
                    + "条!");
            }
            if (_curIndex >= _totalCount)
            {
                FireUpdateFinishedSafe();
            }
        }

        /// <summary>
        /// When called from a thread that does not own InvokeLabel, the event is run through
        /// InvokeLabel.Invoke instead of directly.
        /// </summary>
        private void FireProgressChangedSafe()
        {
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

        /// <summary>
        /// This service's completion event carries no counts, unlike the delete service's.
        /// </summary>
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
