/*
 * Loads orders with a per-order product summary and pushes edited seller remarks both to the local
 * database and to the online shop, splitting a batch over two background threads. Update deals the
 * list out to the two threads, and each thread runs UpdateRemark over its half. The shared counter
 * _curIndex, guarded by a static lock, drives the progress message and, once it reaches
 * _totalCount, the finished event. Stop clears _inExc, which each thread checks before its next
 * order. Events go through ToolServer.InvokeLabel when InvokeRequired is true, otherwise they are
 * raised directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using jalrero.MDOrderPrint.DbEntity;
using jalrero.MDOrderPrint.IDao;
using jalrero.MDOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using ToolServer = Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.MDOrderPrint.Service
{
    public class BatchEditSellerNoteService : IBatchEditSellerNoteService, IServiceBase
    {
        private readonly IBatchEditSellerNoteDao _batchEditSellerNoteDao;
        /// <summary>
        /// Static, so every instance of this service shares the one lock around the progress
        /// counter.
        /// </summary>
        private static readonly object _lockobj = new object();
        /// <summary>
        /// Count of orders finished by both worker threads together; Update resets it and the
        /// workers raise it under _lockobj.
        /// </summary>
        private int _curIndex;
        /// <summary>
        /// Run flag: Update sets it true, Stop sets it false, and each worker checks it before
        /// every order.
        /// </summary>
        private bool _inExc;
        /// <summary>
        /// Size of the whole batch passed to Update; FireProgressChanged compares _curIndex with it
        /// to decide completion.
        /// </summary>
        private int _totalCount;
        public BatchEditSellerNoteService(IBatchEditSellerNoteDao batchEditSellerNoteDao)
        {
            _batchEditSellerNoteDao = batchEditSellerNoteDao;
        }

        /// <summary>
        /// 获取需要修改的线下订单集合
        /// </summary>
        /// <returns></returns>
        public IList<Bill_order> GetBillOrders(IList<int> orderCode, out Dictionary<int, string> dicInfo)
        {
            // dicInfo is assigned before anything else, so it holds an empty dictionary even when
            // the method returns null.
            dicInfo = new Dictionary<int, string>();
            IList<Bill_order> billOrdersList = null;
            try
            {
                 billOrdersList = _batchEditSellerNoteDao.GetBillOrders(orderCode);
            }catch(Exception ex)
            {
                Log.WriteLog("获取订单表失败:" + ex);
            }

            // A DAO failure is only logged, so an exception and an empty result both end here with
            // null.
            if (billOrdersList == null || billOrdersList.Count < 1)
            {
                return null;
            }
           
            // For each order, dicInfo[order.Id] gets a product summary, or an empty string when
            // the order has no products or its product lookup failed.
            foreach (var billOrder in billOrdersList)
            {
                billOrderProductsList = null;
                try
                {
                    // The product list and productName are fields shared across iterations and
                    // calls; the list is cleared first, so when a lookup throws it stays empty.
                    billOrderProductsList = _batchEditSellerNoteDao.GetBillOrderProduct(billOrder.Id);
                }catch(Exception ex)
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
                        // With several products the text gets a "[多件] " prefix, then each name
                        // followed by " ;". For names A and B this builds "[多件] A ;B ;", and the
                        // TrimEnd below turns it into "[多件] A ;B " with the trailing space kept.
                        productName = "[多件] ";
                        foreach (var billOrderProduct in billOrderProductsList)
                        {
                            productName += billOrderProduct.Productname + " ;";
                        }
                    }
                    // The indexer assignment means a repeated order id overwrites its earlier
                    // entry instead of throwing.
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
        /// 获取需要修改的线下订单集合
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        public IList<Bill_order> GetBillOrders(IList<int> orderCode)
        {
            // Plain pass-through with no product lookup and no exception handling, unlike the
            // overload above.
            return _batchEditSellerNoteDao.GetBillOrders(orderCode);
        }
        /// <summary>
        /// 更新订单
        /// </summary>
        /// <param name="billOrdersList"></param>
        public void Update(IList<Bill_order> billOrdersList)
        {
            // The counter is reset before the empty check, so a new batch does not start from the
            // previous run's count.
            _curIndex = 0;
            if (billOrdersList == null || billOrdersList.Count < 1)
            {
                // A null or empty batch still raises the finished event, even though no thread is
                // started.
                FireUpdateFinishedSafe();
                return;
            }

            IList<Bill_order> billOrders1 = new List<Bill_order>();
            IList<Bill_order> billOrders2 = new List<Bill_order>();

            // Orders are dealt out alternately: for five orders, indexes 0, 2 and 4 go to the
            // first list and 1 and 3 go to the second.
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
            // The total and the run flag are set before either thread starts, so the first
            // progress report already sees the full count.
            _totalCount = billOrdersList.Count;
            _inExc = true;
            if (billOrders1.Count > 0)
            {
                // Background threads do not keep the process alive. With a single order, only this
                // first thread is started.
                var t = new Thread(new ParameterizedThreadStart(UpdateRemark)) { IsBackground = true };
                t.Start(billOrders1);
            }
            if (billOrders2.Count > 0)
            {
                var f = new Thread(new ParameterizedThreadStart(UpdateRemark)) { IsBackground = true };
                f.Start(billOrders2);
            }
        }

        /// <summary>
        /// 终止
        /// </summary>
        public void Stop()
        {
            _inExc = false;
        }
        #region "事件和Invoke回调"
        public event CheckProgressChanged CheckProgressChanged;
        public event UpdateFinished UpdateFinished;

        /// <summary>
        /// Worker body. For each order it saves to the database, then sends the remark to the
        /// online shop, then bumps the shared counter. Each save has its own catch, so a failure is
        /// logged and the order still counts toward progress.
        /// </summary>
        private void UpdateRemark(object billOrder)
        {
            try
            {
                var orders = billOrder as IList<Bill_order>;
                if (orders == null || orders.Count < 1)
                {
                    FireUpdateFinishedSafe();
                    return;
                }
                for (var i = 0; i < orders.Count; i++)
                {
                    // Stop is only seen between orders; an order already under way finishes both
                    // saves. After a stop, the finished event is raised only if the counter had
                    // already reached the total.
                    if (_inExc == false)
                    {
                        return;
                    }
                    //保存到数据库
                    try
                    {
                        _batchEditSellerNoteDao.Update(orders[i]);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("修改订单" + orders[i].Id + "失败:" + ex);
                    }
                    //更新网店
                    try
                    {
                       // The shop record is looked up by the order's Shopid, and the shop call
                       // receives that record's Id.
                       var sysShop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(orders[i].Shopid);
                        var request = new TaltaRen.Request.Order.OrderMemoUpdateRequest();
                        // Ordercode is sent both as the updating-user field and as the order id,
                        // and Orderremark is sent both as the remark and as the flag memo.
                        request.Update_Man = orders[i].Ordercode;
                        request.Remark = orders[i].Orderremark;
                        request.Order_Flag_Memo = orders[i].Orderremark;
                        request.Order_Flag = orders[i].Orderremarkflag;
                        request.OrderId = orders[i].Ordercode;
                        Renrafen.ToolBox.Tool.ToolServer.MD.Order.OrderMemoUpdate(request,sysShop.Id);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("网店订单中修改订单" + orders[i].Id + "失败:" + ex);
                    }

                    // Keeps the increment and the comparison against _totalCount together, so the
                    // two threads cannot interleave between them.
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
        /// 上传订单
        /// </summary>
        /// <param name="billOrder"></param>
        /// <returns></returns>
        public bool UploadRemark(Bill_order billOrder)
        {
            //更新网店
            try
            {
                // Makes the same shop call as UpdateRemark, but on the calling thread and without
                // touching the database. Any failure, including in the shop lookup, is logged and
                // reported as false.
                var sysShop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(billOrder.Shopid);
                var request = new TaltaRen.Request.Order.OrderMemoUpdateRequest();
                request.Update_Man = billOrder.Ordercode;
                request.Remark = billOrder.Orderremark;
                request.Order_Flag_Memo = billOrder.Orderremark;
                request.Order_Flag = billOrder.Orderremarkflag;
                request.OrderId = billOrder.Ordercode;
                Renrafen.ToolBox.Tool.ToolServer.MD.Order.OrderMemoUpdate(request, sysShop.Id);
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog("网店订单中修改订单" + billOrder.Id + "失败:" + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Maps 1 to 5 onto RED, YELLOW, GREEN, BLUE and PINK; any other id yields an empty string.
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
        private delegate void FireUpdateFinishedDel();

        /// <summary>
        /// Passes _curIndex and a text summary; with 5 orders and 2 done, the text reads "共 5
        /// 条订单,已修改 2 条，剩余 3条!". When the count reaches the total, it also raises the finished
        /// event.
        /// </summary>
        private void FireProgressChanged()
        {
            if (CheckProgressChanged != null)
            {
                CheckProgressChanged(_curIndex, "共 " + _totalCount + " 条订单,已修改 " + _curIndex + " 条，剩余 " + (_totalCount - _curIndex) + "条!");
            }
            if (_curIndex >= _totalCount)
            {
                FireUpdateFinishedSafe();
            }
        }

        /// <summary>
        /// Runs the progress report through ToolServer.InvokeLabel when InvokeRequired is true,
        /// otherwise on the current thread.
        /// </summary>
        private void FireProgressChangedSafe()
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                var f = new FireProgressChangedDel(FireProgressChanged);
                ToolServer.InvokeLabel.Invoke(f);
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

        /// <summary>
        /// Same dispatch as FireProgressChangedSafe; it is reached both for an empty batch and from
        /// the last progress step.
        /// </summary>
        private void FireUpdateFinishedSafe()
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                var f = new FireUpdateFinishedDel(FireUpdateFinished);
                ToolServer.InvokeLabel.Invoke(f);
            }
            else
            {
                FireUpdateFinished();
            }
        }

        #endregion

        /// <summary>
        /// Scratch fields reused by GetBillOrders for each order, so they still hold the last
        /// order's values after a call.
        /// </summary>
        private string productName = "";
        private IList<Bill_orderProduct> billOrderProductsList;
    }
}
