/*
 * Loads orders with per-order product summaries and saves edited seller remarks for a batch.
 * Update splits the batch by even and odd index across two background threads. For each order, a
 * thread writes it through the DAO and then uploads its remark with ToolServer's order-remark call
 * for the order's shop. Both threads advance one shared counter under a static lock. The progress
 * and finish events are marshalled through ToolServer.InvokeLabel, and Stop clears a flag that
 * each thread checks before every order.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using jalrero.SelveFenOrderPrint.DbEntity;
using jalrero.SelveFenOrderPrint.IDao;
using jalrero.SelveFenOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.SelveFenOrderPrint.Service
{
    public class BatchEditSellerNoteService : IBatchEditSellerNoteService, Renrafen.ToolBox.Common.IServiceBase
    {
        /// <summary>
        /// Static, so every instance shares it. It serialises the counter increment together with
        /// the progress event raised from both worker threads.
        /// </summary>
        private static readonly object _lockobj = new object();
        /// <summary>
        /// Count of orders handled so far across both threads. When it reaches _totalCount,
        /// FireProgressChanged raises UpdateFinished.
        /// </summary>
        private int _curIndex;
        /// <summary>
        /// Run flag: set by Update, cleared by Stop, and read by the workers before each order.
        /// </summary>
        private bool _inExc;
        private int _totalCount;
        private readonly IBatchEditSellerNoteDao _batchEditSellerNoteDao;

        private IList<Bill_orderProduct> billOrderProductsList;
        private string productName = "";

        public BatchEditSellerNoteService(IBatchEditSellerNoteDao batchEditSellerNoteDao)
        {
            _batchEditSellerNoteDao = batchEditSellerNoteDao;
        }
        public IList<Bill_order> GetBillOrders(IList<int> orderCode, out Dictionary<int, string> dicInfo)
        {
            dicInfo = new Dictionary<int, string>();
            IList<Bill_order> billOrderList = null;
            try
            {
                billOrderList = _batchEditSellerNoteDao.GetBillOrders(orderCode);
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取订单表失败:" + ex);
            }

            // Unlike the print-info version, an empty order list also returns null here. The out
            // dictionary is still a new empty one.
            if (billOrderList == null || billOrderList.Count < 1)
                return null;
            foreach (Bill_order billOrder in billOrderList)
            {
                // Reset so that an order whose product query fails gets an empty summary, rather
                // than the previous order's products.
                billOrderProductsList = null;
                try
                {
                    billOrderProductsList = _batchEditSellerNoteDao.GetBillOrderProduct(billOrder.Id);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("获取订单商品表失败:" + ex);
                }

                if (billOrderProductsList != null && billOrderProductsList.Count > 0)
                {
                    if (billOrderProductsList.Count == 1)
                        productName = billOrderProductsList[0].Productname;
                    if (billOrderProductsList.Count > 1)
                    {
                        productName = "[多件] ";
                        foreach (Bill_orderProduct bop in billOrderProductsList)
                            productName += bop.Productname + " ;";
                    }

                    // For several products the summary begins with the "[多件] " prefix, and each
                    // name is followed by " ;". Only the final semicolon is trimmed.
                    dicInfo[billOrder.Id] = productName.TrimEnd(';');
                }
                else
                {
                    dicInfo[billOrder.Id] = "";
                }
            }

            return billOrderList;
        }

        /// <summary>
        /// Returns the raw orders without summaries. DAO exceptions are not caught here.
        /// </summary>
        public IList<Bill_order> GetBillOrders(IList<int> orderCode)
        {
            return _batchEditSellerNoteDao.GetBillOrders(orderCode);
        }

        public void Update(IList<Bill_order> billOrdersList)
        {
            // Reset before the empty check, so a null or empty batch raises UpdateFinished
            // immediately without starting any thread.
            _curIndex = 0;
            if (billOrdersList == null || billOrdersList.Count < 1)
            {
                FireUpdateFinishedSafe();
                return;
            }
            
            IList<Bill_order> list1 = new List<Bill_order>();
            IList<Bill_order> list2 = new List<Bill_order>();
            // Example: five orders put indices 0, 2 and 4 into list1 and indices 1 and 3 into
            // list2.
            for (int i = 0; i < billOrdersList.Count; i++)
            {
                if (i % 2 == 0)
                {
                    list1.Add(billOrdersList[i]);
                }
                if (i % 2 == 1)
                {
                    list2.Add(billOrdersList[i]);
                }
            }

            // Set before either thread starts, so the progress text and the completion check use
            // this batch's total.
            _totalCount = billOrdersList.Count;
            _inExc = true;

            if (list1.Count > 0)
            {
                Thread _thread1 = new Thread(new ParameterizedThreadStart(UpdateRemark));
                _thread1.IsBackground = true;
                _thread1.Start(list1);
            }
            // With a single order list2 stays empty, so only one thread runs.
            if (list2.Count > 0)
            {
                Thread _thread2 = new Thread(new ParameterizedThreadStart(UpdateRemark));
                _thread2.IsBackground = true;
                _thread2.Start(list2);
            }
            
        }

        public void Stop()
        {
            // Workers return before their next order. This path does not raise UpdateFinished.
            _inExc = false;
        }

        public event CheckProgressChanged CheckProgressChanged;
        public event UpdateFinished UpdateFinished;

        /// <summary>
        /// Worker body for one half of the batch. The parameter is the list passed to Thread.Start.
        /// </summary>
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

                    // A failed local update is logged, and the remark upload below is still
                    // attempted for the same order.
                    try
                    {
                        _batchEditSellerNoteDao.Update(billOrdersList[i]);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("修改订单" +
                                   billOrdersList[i].Id + "失败:" + ex);
                    }
                    try
                    {
                        BeltaRel.Request.Order.OrderVenderRemarkUpdateRequest request =
                            new BeltaRel.Request.Order.OrderVenderRemarkUpdateRequest();
                        request.OrderId = billOrdersList[i].Ordercode;

                        request.Remark = billOrdersList[i].Orderremark;

                        var response =
                            (BeltaRel.Response.Order.OrderVenderRemarkUpdateResponse)
                            ToolServer.JD.Order.OrderVenderRemarkUpdate(request, billOrdersList[i].Shopid);
                        // An error response and a null response are logged differently. Neither
                        // stops the loop, and the order is still counted.
                        if (response != null && response.IsError)
                        {
                            Log.WriteLog("订单备注上传失败" + response.ErrMsg);
                        }
                        else if (response == null)
                        {
                            Log.WriteLog("订单备注上传响应为空");
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("网店订单中修改订单" + billOrdersList[i].Id + "失败:" + ex);
                    }
                    // The increment and the event run under the lock, so each order is counted
                    // once. Example: with a total of 5, the fifth increment makes
                    // FireProgressChanged raise UpdateFinished.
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
        /// Uploads one order's remark synchronously. It returns false only when the call throws;
        /// the response is not inspected.
        /// </summary>
        public bool UploadRemark(Bill_order billOrder)
        {
            try
            {
                BeltaRel.Request.Order.OrderVenderRemarkUpdateRequest request =
                            new BeltaRel.Request.Order.OrderVenderRemarkUpdateRequest();
                request.OrderId = billOrder.Ordercode;
                request.Remark = billOrder.Orderremark;
                ToolServer.JD.Order.OrderVenderRemarkUpdate(request, billOrder.Shopid);
            }
            catch (Exception ex)
            {
                Log.WriteLog("网店订单中修改订单" +
                                   billOrder.Id + "失败:" + ex.ToString());

                return false;
            }
            return true;
        }

        /// <summary>
        /// Maps 1 to 5 onto colour names in order from RED to PINK. Any other value gives an empty
        /// string.
        /// </summary>
        private string GetdealNoteType(int typeId)
        {
            int _dealNote = typeId;
            switch (_dealNote)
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

        #region 线程安全事件回调
        /// <summary>
        /// Parameterless delegates used for Control.Invoke when the caller is not on the UI thread.
        /// </summary>
        private delegate void FireProgressChangedDel();
        private delegate void FireUpdateFinishedDel();

        private void FireProgressChanged()
        {
            if (CheckProgressChanged != null)
            {
                // The message reports the total, the orders updated so far, and the remaining
                // count (total minus done).
                CheckProgressChanged(_curIndex, "共 " + _totalCount + " 条订单," + "已修改 " + _curIndex + " 条，剩余 " + (_totalCount - _curIndex) + "条!");
            }
            if (_curIndex >= _totalCount)
            {
                FireUpdateFinishedSafe();
            }
        }
        private void FireProgressChangedSafe()
        {
            // When InvokeRequired is true, Invoke runs the handler on the control's thread and
            // blocks this worker until it returns.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressChangedDel d = FireProgressChanged;
                ToolServer.InvokeLabel.Invoke(d);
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
        private void FireUpdateFinishedSafe()
        {
            // Same marshalling as the progress path, used both for an empty batch and for the
            // completion raised from FireProgressChanged.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireUpdateFinishedDel d = FireUpdateFinished;
                ToolServer.InvokeLabel.Invoke(d);
            }
            else
            {
                FireUpdateFinished();
            }
        }



        #endregion
    }
}
