/*
 * Loads orders with a short product summary for each, then updates their seller notes in the
 * background while reporting progress. GetBillOrders reads the orders and then each order's
 * product lines to build a map from order id to summary text. Update splits the list across up to
 * two background threads that share the _curIndex counter under a static lock. Each processed
 * order raises CheckProgressChanged on the UI thread, and the order that brings the count to the
 * total raises UpdateFinished. Stop clears the _inExc flag, which each thread checks before every
 * order.
 */
using System.Collections.Generic;
using jalrero.CCJOrderPrint.DbEntity;
using jalrero.CCJOrderPrint.IDao;
using jalrero.CCJOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Threading;
using System;

namespace jalrero.CCJOrderPrint.Service
{
    /// <summary>
    /// 批量修改客户备注
    /// </summary>
    public class BatchEditSellerNoteService : IBatchEditSellerNoteService, IServiceBase
    {
        private readonly IBatchEditSellerNoteDao _batchEditSellerNoteDao;
        /// <summary>
        /// Shared by both worker threads. It counts every processed order, failed ones included,
        /// and is compared with _totalCount to detect completion.
        /// </summary>
        private int _curIndex;        //当前修改的订单编号
        /// <summary>
        /// Set by Update before the threads start and cleared by Stop. Workers only read it,
        /// between orders.
        /// </summary>
        private bool _inExc;     //是否执行中
        private int _totalCount;
        /// <summary>
        /// Holds the product lines of the order currently being summarised in GetBillOrders.
        /// </summary>
        IList<Bill_orderProduct> billOrderProductsList;
        /// <summary>
        /// Keeps its value from one order to the next, but every branch that reads it writes it
        /// first.
        /// </summary>
        private string productName = "";

        public BatchEditSellerNoteService(IBatchEditSellerNoteDao batchEditSellerNoteDao)
        {
            _batchEditSellerNoteDao = batchEditSellerNoteDao;
        }
        #region IBatchEditSellerNoteService 成员

        /// <summary>
        ///   获取所有订单的基本信息
        /// </summary>
        /// <param name="orderCode">订单Id集合</param>
        /// <param name="dicInfo">获取商品名称</param>
        /// <returns></returns>
        public IList<Bill_order> GetBillOrders(IList<int> orderCode,out Dictionary<int,string> dicInfo)
        {
            // Assigned first so the out map is never null, even when the method returns null.
            dicInfo = new Dictionary<int, string>();

            IList<Bill_order> billOrders = null;

            try
            {
                // A DAO failure is only logged, which leaves billOrders null so the method returns
                // null below.
                billOrders = _batchEditSellerNoteDao.GetBillOrders(orderCode);
            }
            catch
                (Exception ex)
            {
                Log.WriteLog("获取订单表失败:" + ex);
            }

            //如果订单为空，则返回空
            if (billOrders == null || billOrders.Count < 1)
                return null;
            //查询商品名称
            foreach (Bill_order bill_order in billOrders)
            {
                billOrderProductsList = null;
                try
                {
                    // The result is stored in a field, cleared before this call, so when it
                    // throws this order gets an empty summary.
                    billOrderProductsList = _batchEditSellerNoteDao.GetBillOrderProduct(bill_order.Id);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("获取订单商品表失败:" + ex);
                }
                if (billOrderProductsList != null && billOrderProductsList.Count > 0)
                {
                    //如果是一件商品
                    if (billOrderProductsList.Count == 1)
                        productName = billOrderProductsList[0].Productname;
                    //如果是一件以上的商品
                    if (billOrderProductsList.Count > 1)
                    {
                        productName = "[多件] ";
                        // Example: lines named A and B build "[多件] A ;B ;", and TrimEnd(';') turns
                        // that into "[多件] A ;B ", keeping the space before the removed semicolon.
                        foreach (Bill_orderProduct bill_OrderProduct in billOrderProductsList)
                        {
                            productName = productName + bill_OrderProduct.Productname + " ;";
                        }
                    }
                    // Because this uses the indexer, a repeated order id keeps the last summary
                    // instead of throwing.
                    dicInfo[bill_order.Id] = productName.TrimEnd(';');
                }
                else
                {
                    dicInfo[bill_order.Id] = "";
                }

            }
            return billOrders;
        }

        /// <summary>
        ///   获取所有订单的基本信息
        /// </summary>
        /// <returns></returns>
        public IList<Bill_order> GetBillOrders(IList<int> orderCode)
        {
            return _batchEditSellerNoteDao.GetBillOrders(orderCode);
        }

        /// <summary>
        /// 批量修改客户备注
        /// </summary>
        /// <param name="billOrdersList"></param>
        public void Update(IList<Bill_order> billOrdersList)
        {
            // Progress restarts from zero on every call. For an empty list UpdateFinished is
            // raised once and no thread is started.
            _curIndex = 0;
            //如果查询的订单为空，返回
            if (billOrdersList == null || billOrdersList.Count < 1)
            {
                FireUpdateFinishedSafe();
                return;
            }

            //将订单分成两组，分别在两个线程中修改
            IList<Bill_order> billOrderList1 = new List<Bill_order>();
            IList<Bill_order> billOrderList2 = new List<Bill_order>();
            for (int i = 0; i < billOrdersList.Count; i++)
            {
                // Orders are split by index parity. Five orders put indices 0, 2 and 4 on the
                // first thread and 1 and 3 on the second; a single order starts only the first
                // thread.
                if (i % 2 == 0)
                    billOrderList1.Add(billOrdersList[i]);
                if (i % 2 == 1)
                    billOrderList2.Add(billOrdersList[i]);

            }
            // The total and the running flag are set before either thread starts, because workers
            // read both from their first iteration.
            _totalCount = billOrdersList.Count;
            _inExc = true;
            if (billOrderList1.Count > 0)
            {
                // Background threads do not keep the process alive, and Update returns at once
                // without waiting for them.
                Thread t = new Thread(UpdateRemark) { IsBackground = true };
                t.Start(billOrderList1);
            }
            if (billOrderList2.Count > 0)
            {
                Thread th = new Thread(UpdateRemark) { IsBackground = true };
                th.Start(billOrderList2);
            }
        }

        private static readonly object _lockobj = new object();

        /// <summary>
        /// 停止批量修改客户备注
        /// </summary>
        public void Stop()
        {
            // Takes effect only between orders: an order already handed to the DAO finishes first.
            // Threads that exit this way do not raise UpdateFinished unless the count has already
            // reached the total.
            _inExc = false;
        }

        /// <summary>
        /// 检查的改变事件
        /// </summary>
        public event CheckProgressChanged CheckProgressChanged;

        /// <summary>
        /// 检查完成事件
        /// </summary>
        public event UpdateFinished UpdateFinished;

        #endregion

        #region 私有方法
        //批量修改客户备注
        private void UpdateRemark(object billOrder)
        {
            try
            {
                var billOrdersList = billOrder as IList<Bill_order>;
                if (billOrdersList == null || billOrdersList.Count < 1)
                {
                    FireUpdateFinishedSafe();
                    return;
                }
                for (int i = 0; i < billOrdersList.Count; i++)
                {
                    if (!_inExc)
                    {
                        return;
                    }
                    try
                    {
                        _batchEditSellerNoteDao.Update(billOrdersList[i]);
                    }
                    catch (Exception ex)
                    {
                        // A failed update is logged and still counted below, so progress reaches
                        // the total even when some orders fail.
                        Log.WriteLog("修改订单" + billOrdersList[i].Id + "失败:" + ex);
                    }
                    // The lock is static, so it is shared by all instances. The increment and the
                    // progress event run together under it, which keeps the counter and the
                    // reported text in step. Control.Invoke is synchronous, so the lock stays held
                    // while UI handlers run.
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
        /// 获取备注标旗
        /// </summary>
        /// <param name="typeId"></param>
        /// <returns></returns>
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
            }
            return "";
        }
       
        #endregion
       //调用进度修改事件
        private void FireProgressChangedSafe()
        {
            
            // Control.Invoke runs the delegate on the thread that owns ToolServer.InvokeLabel, so
            // handlers may touch UI controls. When the code is already on that thread, the event
            // is raised directly.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                var fireProgressChangedDel = new FireProgressChangedDel(FireProgressChanged);
                ToolServer.InvokeLabel.Invoke(fireProgressChangedDel);
            }
            else
            {
                FireProgressChanged();
            }
        }

        private void FireProgressChanged()
        {
            if (CheckProgressChanged != null)
            {
                // Example: with 5 orders, after the third update the text reads "共 5 条订单,已修改 3
                // 条，剩余 2条!".
                CheckProgressChanged(_curIndex, "共 " + _totalCount + " 条订单,已修改 " + _curIndex + " 条，剩余 " + (_totalCount - _curIndex) + "条!");
            }
            // True only after the increment that reaches the total, and no further increments
            // follow it, so UpdateFinished is raised once per completed run.
            if (_curIndex >= _totalCount)
            {
                FireUpdateFinishedSafe();
            }
        }


        //修改完成事件
        private void FireUpdateFinishedSafe()
        {
            // Called from Update on the caller's thread or from FireProgressChanged, which already
            // runs on the UI thread after marshaling. In both cases the handler runs on the
            // label's thread.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                var fireUpdateFinishedDel = new FireUpdateFinishedDel(FireUpdateFinished);
                ToolServer.InvokeLabel.Invoke(fireUpdateFinishedDel);
            }
            else
            {
                FireUpdateFinished();
            }
        }

        private void FireUpdateFinished()
        {
            if (UpdateFinished != null)
                UpdateFinished();
        }


        private delegate void FireProgressChangedDel();

        private delegate void FireUpdateFinishedDel();

    }
}
