/*
 * Loads orders with product summaries and saves edited seller notes on two background threads,
 * reporting progress through events. GetBillOrders matches the print-info service's summary logic.
 * Update splits the orders between two threads that call the DAO per order, and each order bumps a
 * shared counter under a lock. Every progress step raises CheckProgressChanged, and once the
 * counter reaches the total it raises UpdateFinished. Both events are raised through InvokeLabel
 * when InvokeRequired is true. Stop clears _inExc, which each thread checks before its next order.
 */
using jalrero.DDOrderPrint.DbEntity;
using jalrero.DDOrderPrint.IDao;
using jalrero.DDOrderPrint.IService;
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.DDOrderPrint.Service
{
    public class BatchEditSellerNoteService : IBatchEditSellerNoteService, IServiceBase
    {
        private readonly IBatchEditSellerNoteDao _batchEditSellerNoteDao;
        private IList<Bill_orderProduct> billOrderProductsList;
        string productName = "";
        /// <summary>
        /// Delegate type used to marshal FireProgressChanged through InvokeLabel.Invoke.
        /// </summary>
        private delegate void FireProgressChangedDel();
        
       
        public BatchEditSellerNoteService(IBatchEditSellerNoteDao batchEditSellerNoteDao)
        {
            _batchEditSellerNoteDao = batchEditSellerNoteDao;
        }

        /// <summary>
        /// Unlike the print-info version, this also returns null for an empty order list; the
        /// shared billOrderProductsList field is cleared before each order's product query.
        /// </summary>
        public IList<Bill_order> GetBillOrders(IList<int> orderCode, out Dictionary<int, string> dicInfo)
        {
            dicInfo = new Dictionary<int, string>();
            IList<Bill_order> billOrders = null;
            try
            {
                billOrders = _batchEditSellerNoteDao.GetBillOrders(orderCode);
            }
            catch (System.Exception ex)
            {
                Log.WriteLog("获取订单表失败:" + ex);
            }

            if (billOrders == null || billOrders.Count < 1)
            {
                return null;
            }
            
            foreach (Bill_order bill_order in billOrders)
            {
                billOrderProductsList = null;
                try
                {
                    billOrderProductsList = _batchEditSellerNoteDao.GetBillOrderProduct(bill_order.Id);
                }
                catch (System.Exception ex)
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
                        foreach (Bill_orderProduct orderProduct in billOrderProductsList)
                        {
                            productName += orderProduct.Productname + " ;";
                        }


                    }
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
        /// Plain pass-through with no product summaries and no exception handling, so DAO failures
        /// reach the caller.
        /// </summary>
        public IList<Bill_order> GetBillOrders(IList<int> orderCode)
        {
            return _batchEditSellerNoteDao.GetBillOrders(orderCode);
        }

        /// <summary>
        /// Resets the counter before anything else, so a second run starts progress from zero.
        /// </summary>
        public void Update(IList<Bill_order> billOrdersList)
        {
            _curIndex = 0;
            // With nothing to update, UpdateFinished is raised at once and no thread is started.
            if (billOrdersList == null || billOrdersList.Count < 1)
            {
                FireUpdateFinishedSafe();//发布修改完毕事件
                return;
            }
            IList<Bill_order> temp1 = new List<Bill_order>();
            IList<Bill_order> temp2 = new List<Bill_order>();
            // Orders alternate between the lists: for five orders, indices 0, 2 and 4 go to temp1
            // and 1 and 3 go to temp2.
            for (int i = 0; i < billOrdersList.Count; i++)
            {
                if (i % 2 == 0)
                {
                    temp1.Add(billOrdersList[i]);
                }
                if (i % 2 == 1)
                {
                    temp2.Add(billOrdersList[i]);
                }
            }
            // The total and the run flag are set before any thread starts, so the first progress
            // event already sees the full count.
            _totalCount = billOrdersList.Count;
            _inExc = true;
            if (temp1.Count > 0)
            {
                // Background threads do not keep the process alive, and Update returns without
                // waiting for them.
                System.Threading.Thread thread = new System.Threading.Thread(UpdateRemark);
                thread.IsBackground = true;
                thread.Start(temp1);
            }
            if (temp2.Count > 0)
            {
                System.Threading.Thread thread = new System.Threading.Thread(UpdateRemark);
                thread.IsBackground = true;
                thread.Start(temp2);
            }
        }
        /// <summary>
        /// Static, so every instance of this service shares one lock around the progress counter.
        /// </summary>
        private static readonly object _lockobj = new object();
        /// <summary>
        /// Thread body: billOrder is the list handed to Thread.Start and holds every other order.
        /// </summary>
        private void UpdateRemark(object billOrder)
        {
           try
            {
                try
                {
                    IList<Bill_order> temp = billOrder as IList<Bill_order>;
                    if (temp == null || temp.Count < 1)
                    {
                        FireUpdateFinishedSafe();//发布修改完毕事件
                        return;
                    }
                    for (int i = 0; i < temp.Count; i++)
                    {
                        // Stop is honoured only between orders, so an update already running
                        // finishes. After a stop, _curIndex stays below _totalCount, and this path
                        // never raises UpdateFinished.
                        if (_inExc == false)
                        {
                            return;
                        }
                        try
                        {
                            _batchEditSellerNoteDao.Update(temp[i]);
                        }
                        catch (System.Exception ex)
                        {
                            Log.WriteLog("修改订单" + temp[i].Id + "失败:" + ex);
                        }
                        // The counter increment and the progress event run together under the
                        // lock, so the two threads report counts one after another.
                        lock (_lockobj)
                        {
                            _curIndex++;
                            FireProgressChangedSafe();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    Log.WriteLog("修改订单失败:" + ex);
                }
            }
            finally
            {
                System.Threading.Thread.CurrentThread.Abort();
            }
        }
        /// <summary>
        /// 修改备注
        /// </summary>
        public bool UploadRemark(Bill_order billOrder)
        {
            return true;
        }

        /// <summary>
        /// Set true by Update and cleared by Stop; the worker threads read it.
        /// </summary>
        private bool _inExc;
        /// <summary>
        /// Count of orders processed so far, failures included; changed only under _lockobj.
        /// </summary>
        private int _curIndex;
        /// <summary>
        /// Number of orders in the current Update call; the finish check compares against it.
        /// </summary>
        private int _totalCount;

        /// <summary>
        /// Maps type ids 1 to 5 to colour names; any other id gives "".
        /// </summary>
        private string GetdealNoteType(int typeId)
        {
            switch (typeId)
            {
                case 1:
                    return "RED";//红色
                case 2:
                    return "YELLOW";//黄色
                case 3:
                    return "GREEN";// 绿色
                case 4://蓝色
                    return "BLUE";
                case 5:
                    return "PINK";//粉色
                default:
                    return "";
            }
        }

        #region 事件

        public event CheckProgressChanged CheckProgressChanged;//检查进度条事件
        public event UpdateFinished UpdateFinished;//修改完毕事件

        /// <summary>
        /// Message example: with 10 orders and 4 done, it reports 4 done and 6 left. Reaching the
        /// total also raises the finish event.
        /// </summary>
        private void FireProgressChanged()
        {
            if (CheckProgressChanged != null)
            {
                CheckProgressChanged(_curIndex, "共 " + _totalCount + " 条订单,已修改 " +
                    _curIndex + " 条，剩余 " + (_totalCount - _curIndex) + "条!");
            }
            if (_curIndex >= _totalCount)
            {
                FireUpdateFinishedSafe();//发布修改完毕事件
            }
        }

        /// <summary>
        /// When InvokeRequired is true, the call is routed through InvokeLabel.Invoke instead of
        /// running directly on the worker thread.
        /// </summary>
        private  void FireProgressChangedSafe()
        {
            if (Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressChangedDel d = FireProgressChanged;
                Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.Invoke(d);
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
                UpdateFinished();
            }
        }
        private delegate void FireUpdateFinishedDel();
        /// <summary>
        /// Same marshalling as FireProgressChangedSafe, applied to the finish event.
        /// </summary>
        private void FireUpdateFinishedSafe()
        {
            if (Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired)
            {
                FireUpdateFinishedDel d = FireUpdateFinished;
                Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.Invoke(d);
            }
            else
            {
                FireUpdateFinished();
            }
        }
        #endregion  
        /// <summary>
        /// Only clears the flag; running threads stop after their current order.
        /// </summary>
        public void Stop()
        {
            _inExc = false;
        }
    }
}
