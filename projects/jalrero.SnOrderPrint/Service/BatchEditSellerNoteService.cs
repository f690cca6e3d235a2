/*
 * Loads order rows with a product summary for each order, then writes each order's remark to the
 * local store and sends it to the Suning order-note API on two background threads. GetBillOrders
 * reads orders through the DAO and maps each order Id to a text summary of its products. Update
 * splits the list by index parity and starts one worker per non-empty half. Each worker runs
 * UpdateRemark and advances a shared counter under a static lock. Progress and finish events are
 * marshalled onto the thread that owns ToolServer.InvokeLabel, and Stop clears a flag that workers
 * check before each order.
 */
using System;
using System.Collections.Generic;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;
using jalrero.SnOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using suning_api_sdk.BizRequest.CustomTransactionRequest;
using System.Threading;
namespace jalrero.SnOrderPrint.Service
{
    public class BatchEditSellerNoteService : IBatchEditSellerNoteService, IServiceBase
    {
        private readonly IBatchEditSellerNoteDao _batchEditSellerNoteDao;
        /// <summary>
        /// This is an instance field, not a local, so it is reused for every order and every call
        /// to the summarising GetBillOrders.
        /// </summary>
        private IList<Bill_orderProduct> billOrderProductsList;
        /// <summary>
        /// The value carries over between orders, but both the single-product and multi-product
        /// branches overwrite it before it is stored.
        /// </summary>
        private string productName = "";

        public BatchEditSellerNoteService(IBatchEditSellerNoteDao batchEditSellerNoteDao)
        {
            _batchEditSellerNoteDao = batchEditSellerNoteDao;
        }

        /// <summary>
        /// Returns null if the DAO throws or finds no rows; dicInfo is then empty but not null.
        /// Otherwise every returned order gets a dictionary entry, and a repeated Id overwrites its
        /// earlier entry.
        /// </summary>
        public IList<Bill_order> GetBillOrders(IList<int> orderCode, out Dictionary<int, string> dicInfo)
        {
            dicInfo = new Dictionary<int, string>();
            IList<Bill_order> billOrdersList = null;

            try
            {
                billOrdersList = _batchEditSellerNoteDao.GetBillOrders(orderCode);
            }
            catch (Exception e)
            {
                Log.WriteLog("获取订单表失败:" + e);
            }
            if (billOrdersList == null || billOrdersList.Count < 1)
                return null;
            foreach (var billOrder in billOrdersList)
            {
                billOrderProductsList = null;
                try
                {
                    // The product list is a field shared across iterations, cleared before this
                    // query; if it throws, this order gets an empty summary.
                    billOrderProductsList = _batchEditSellerNoteDao.GetBillOrderProduct(billOrder.Id);
                }
                catch (Exception e)
                {
                    Log.WriteLog("获取订单商品表失败:" + e);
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
                        foreach (var billorderproducts in billOrderProductsList)
                        {
                            productName += billorderproducts.Productname + " ;";
                        }
                    }
                    // With products A and B the loop builds "[多件] A ;B ;". TrimEnd removes only
                    // the final semicolon, giving "[多件] A ;B " with its trailing space kept.
                    dicInfo[billOrder.Id] = productName.TrimEnd(';');
                }
                else
                {
                    dicInfo[billOrder.Id] = "";
                }
            }
            return billOrdersList;
        }

        /// <summary>
        /// Unlike the overload above, this one does not catch DAO exceptions and builds no product
        /// summaries.
        /// </summary>
        public IList<Bill_order> GetBillOrders(IList<int> orderCode)
        {
            return _batchEditSellerNoteDao.GetBillOrders(orderCode);
        }

        private CheckProgressChanged _mCheckProgressChanged;
        private UpdateFinished _mUpdateFinished;
        /// <summary>
        /// Counts orders finished by both workers combined. It is only changed inside the lock in
        /// UpdateRemark.
        /// </summary>
        private int _curIndex;
        /// <summary>
        /// Size of the whole list given to Update. Progress text and the finish check both read it.
        /// </summary>
        private int _totalCount;
        /// <summary>
        /// Running flag: Update sets it, Stop clears it, and each worker reads it before every
        /// order.
        /// </summary>
        private bool _inExc;

        /// <summary>
        /// Returns as soon as the threads are started. A null or empty list raises UpdateFinished
        /// at once on the calling path.
        /// </summary>
        public void Update(IList<Bill_order> billOrdersList)
        {
            _curIndex = 0;
            if (billOrdersList == null || billOrdersList.Count < 1)
            {
                FireUpdateFinishedSafe();
                return;
            }

            //使用两个线程同时修改
            IList<Bill_order> oddBillOrdersList = new List<Bill_order>();//使用两个线程同时修改
            IList<Bill_order> evenBillOrdersList = new List<Bill_order>();
            // Even indexes go to the first list and odd indexes to the second. For five orders,
            // indexes 0, 2 and 4 go to the first list and 1 and 3 to the second.
            for (int i = 0; i < billOrdersList.Count; i++)
            {
                if (i % 2 == 0)//双数
                {
                    oddBillOrdersList.Add(billOrdersList[i]);
                }

                if (i % 2 == 1)//单数
                {
                    evenBillOrdersList.Add(billOrdersList[i]);
                }
            }

            // Set before either thread starts, so the first progress report already sees the full
            // total.
            _totalCount = billOrdersList.Count;
            _inExc = true;
            // A one-order list leaves the second list empty, so only one worker is started.
            if (oddBillOrdersList.Count > 0)
            {
                var thread = new Thread(UpdateRemark) { IsBackground = true };
                thread.Start(oddBillOrdersList);
            }
            if (evenBillOrdersList.Count > 0)
            {
                var thread = new Thread(UpdateRemark) { IsBackground = true };
                thread.Start(evenBillOrdersList);
            }
        }

        /// <summary>
        /// A worker finishes its current order and exits at its next check. A stopped worker
        /// returns without raising UpdateFinished.
        /// </summary>
        public void Stop()
        {
            _inExc = false;
        }

        public event CheckProgressChanged CheckProgressChanged
        {
            // Handlers are combined straight into the private delegate fields, which the Fire
            // methods invoke.
            add { _mCheckProgressChanged = (CheckProgressChanged)Delegate.Combine(_mCheckProgressChanged, value); }
            remove { _mCheckProgressChanged = (CheckProgressChanged)Delegate.Remove(_mCheckProgressChanged, value); }
        }
        public event UpdateFinished UpdateFinished
        {
            add { _mUpdateFinished = (UpdateFinished)Delegate.Combine(_mUpdateFinished, value); }
            remove { _mUpdateFinished = (UpdateFinished)Delegate.Remove(_mUpdateFinished, value); }
        }
        /// <summary>
        /// Static, so it is shared by every instance. Holding it across the increment and the
        /// progress call means each increment is reported once, and only the increment that reaches
        /// the total triggers the finish event.
        /// </summary>
        static readonly object _lockobj = new object();
        /// <summary>
        /// Takes an object because it is started through Thread.Start(object). For each order it
        /// updates the local row and then the remote note. A failure in either step is logged
        /// without stopping the loop, and the counter still advances.
        /// </summary>
        private void UpdateRemark(object billOrder)
        {
            try
            {
                var billorder = billOrder as IList<Bill_order>;
                if (billorder == null || billorder.Count < 1)
                {
                    FireUpdateFinishedSafe();
                    return;
                }

                for (var i = 0; i < billorder.Count; i++)
                {
                    if (!_inExc)
                        return;
                    try
                    {
                        _batchEditSellerNoteDao.Update(billorder[i]);
                    }
                    catch (Exception e)
                    {
                        Log.WriteLog("修改订单" + billorder[i].Id + "失败:" + e);
                    }
                    try
                    {
                        OrdernoteModifyRequest request = new OrdernoteModifyRequest();
                        request.noteFlag = "1";
                        request.noteContent = billorder[i].Orderremark;
                        request.orderCode = billorder[i].Ordercode;
                        request.colorMarkFlag = DataConvert.ToString(billorder[i].Orderremarkflag);
                        ToolServer.Suning.Order.OrdernoteModify(request, billorder[i].Shopid);
                    }
                    catch (Exception e)
                    {
                        Log.WriteLog("网店订单中修改订单" + billorder[i].Id + "失败:" + e);
                    }
                    // With 5 orders, the fifth increment makes _curIndex 5, and
                    // FireProgressChanged then raises the finish event.
                    lock (_lockobj)
                    {
                        ++_curIndex;
                        FireProgressChangedSafe();
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteLog("修改订单失败:" + e);
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// Sends a single order's remark synchronously, without writing the local store. It logs
        /// the error and returns false if the request throws.
        /// </summary>
        public bool UploadRemark(Bill_order billOrder)
        {
            try
            {
                OrdernoteModifyRequest request = new OrdernoteModifyRequest();
                request.noteFlag = "1";
                request.noteContent = billOrder.Orderremark;
                request.orderCode = billOrder.Ordercode;
                request.colorMarkFlag = DataConvert.ToString(billOrder.Orderremarkflag);
                ToolServer.Suning.Order.OrdernoteModify(request, billOrder.Shopid);
            }
            catch (Exception e)
            {
                Log.WriteLog("网店订单中修改订单" + billOrder.Id + "失败:" + e.ToString());
                return false;
            }
            return true;
        }


        /// <summary>
        /// Maps codes 1 to 5 to the colour names RED, YELLOW, GREEN, BLUE and PINK. Any other code
        /// gives an empty string.
        /// </summary>
        private string GetdealNoteType(int typeId)
        {
            switch (typeId)
            {
                case 1:
                    {
                        return "RED";
                    }

                case 2:
                    {
                        return "YELLOW";
                    }

                case 3:
                    {
                        return "GREEN";
                    }

                case 4:
                    {
                        return "BLUE";
                    }

                case 5:
                    {
                        return "PINK";
                    }

                default:
                    {
                        return "";
                    }
            }
        }


        private void FireProgressChanged()
        {
            if (_mCheckProgressChanged != null)
            {
                // With 5 total and 3 done, handlers receive 3 and "共 5 条订单,已修改 3 条，剩余 2条!".
                _mCheckProgressChanged(_curIndex, "共 " + _totalCount + " 条订单," + "已修改 " + _curIndex + " 条，剩余 " + (_totalCount - _curIndex) + "条!");
            }
            if (_curIndex >= _totalCount)
            {
                FireUpdateFinishedSafe();
            }
        }

        private delegate void FireProgressChangedDel();
        /// <summary>
        /// Invoke is synchronous, so the worker blocks while still holding the lock until the
        /// UI-thread handlers return.
        /// </summary>
        private void FireProgressChangedSafe()
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressChangedDel tFireProgressChanged = FireProgressChanged;

                ToolServer.InvokeLabel.Invoke(tFireProgressChanged);
            }
            else
            {
                FireProgressChanged();
            }
        }

        private void FireUpdateFinished()
        {
            if (_mUpdateFinished != null)
            {
                _mUpdateFinished();
            }
        }

        private delegate void FireUpdateFinishedDel();
        /// <summary>
        /// Reached from Update on the caller's thread, from an empty worker list, and from the last
        /// progress report. Each of these paths is marshalled the same way.
        /// </summary>
        private void FireUpdateFinishedSafe()
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireUpdateFinishedDel tFireUpdateFinished = FireUpdateFinished;

                ToolServer.InvokeLabel.Invoke(tFireUpdateFinished);
            }
            else
            {
                FireUpdateFinished();
            }
        }

    }
}
