/*
 * Loads orders with product summaries, then writes each order's remark and remark flag both to the
 * local database and, through the YouZ order memo call, to the online shop. Update splits the
 * orders by alternate index across two background threads running UpdateRemark. Each processed
 * order bumps a shared counter under a lock and raises CheckProgressChanged, and UpdateFinished
 * fires once the counter reaches the total. Both events go through ToolServer.InvokeLabel when
 * raised off its thread. Stop clears the flag the workers check before each order, and
 * UploadRemark sends a single order's memo synchronously and reports success.
 */
using System;
using System.Collections.Generic;
using jalrero.YZOrderPrint.IDao;
using jalrero.YZOrderPrint.IService;
using System.Threading;
using Renrafen.CommonUtil;
using ObdeBex.Response.Order;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using ObdeBex.Request.Order;

namespace jalrero.YZOrderPrint.Service
{
    public class BatchEditSellerNoteService : IBatchEditSellerNoteService, IServiceBase
    {
        private readonly IBatchEditSellerNoteDao _batchEditSellerNoteDao;

        public BatchEditSellerNoteService(IBatchEditSellerNoteDao batchEditSellerNoteDao)
        {
            _batchEditSellerNoteDao = batchEditSellerNoteDao;
        }

        
        /// <summary>
        /// 获取订单表
        /// </summary>
        public IList<DbEntity.Bill_order> GetBillOrders(IList<int> orderCode, out Dictionary<int, string> dicInfo)
        {
            dicInfo = new Dictionary<int, string>();
            IList<DbEntity.Bill_order> billOrdersList = null;
            try
            {
                billOrdersList = _batchEditSellerNoteDao.GetBillOrders(orderCode);
            }
            catch (Exception ex)
            {

                Log.WriteLog("获取订单表失败:" + ex);
            }
            // Unlike the print-info variant, an empty order list also returns null here; dicInfo
            // is still a new empty dictionary.
            if(billOrdersList==null || billOrdersList.Count < 1)
            {
                return null;
            }
            foreach (var billOrder in billOrdersList)
            {
                billOrderProductsList = null;
                try
                {
                    // This field is shared and is reset per order. If the lookup throws, an empty
                    // summary is kept under this order's id.
                    billOrderProductsList = _batchEditSellerNoteDao.GetBillOrderProduct(billOrder.Id);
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
                        foreach (var billOrderProduct in billOrderProductsList)
                        {
                            productName = productName + billOrderProduct.Productname + " ;";
                        }
                    }
                    // Same summary rule as the print-info service: products X and Y give "[多件] X
                    // ;Y ", one product gives its own name, and none gives an empty string.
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
        /// 获取订单表（修改打印后状态）
        /// </summary>
        public IList<DbEntity.Bill_order> GetBillOrders(IList<int> orderCode)
        {
            // No error handling here: dao exceptions reach the caller, and the result is returned
            // as is.
            return _batchEditSellerNoteDao.GetBillOrders(orderCode);
        }

        private string productName = "";
        private IList<DbEntity.Bill_orderProduct> billOrderProductsList;

        #region 结果通知

        /// <summary>
        /// Raised with the processed count and a text giving the total, done and remaining counts;
        /// it fires inside the lock, so calls from the two workers never overlap.
        /// </summary>
        public event CheckProgressChanged CheckProgressChanged;
        public event UpdateFinished UpdateFinished;

        #endregion

        #region 修改卖家备注

        /// <summary>
        /// 修改卖家备注，标旗
        /// </summary>
        public void Update(IList<DbEntity.Bill_order> billOrdersList)
        {
            // The counter resets before the empty check, so an empty call finishes at once with
            // UpdateFinished and no progress events.
            _curIndex = 0;
            if (billOrdersList == null || billOrdersList.Count < 1)
            {
                FireUpdateFinishedSafe();
                return;
            }
            IList<DbEntity.Bill_order> enOrder = new List<DbEntity.Bill_order>();
            IList<DbEntity.Bill_order> enOrder1 = new List<DbEntity.Bill_order>();
            // Even indices go to the first list, odd ones to the second: five orders give indices
            // 0, 2, 4 and 1, 3. A single order leaves the second list empty, so only one thread
            // starts.
            for (int i = 0; i < billOrdersList.Count; i++)
            {
                if (i % 2 == 0)
                {
                    enOrder.Add(billOrdersList[i]);
                }
                if (i % 2 == 1)
                {
                    enOrder1.Add(billOrdersList[i]);
                }
            }
            // The total is set before either thread starts, so the finish check in
            // FireProgressChanged compares against the full count from the first progress event
            // on.
            _totalCount = billOrdersList.Count;

            // Set before the threads start; Stop clearing it ends both workers at their next
            // order.
            _inExc = true;
            if (enOrder.Count > 0)
            {
                var tInit = new ParameterizedThreadStart(UpdateRemark);
                // Background threads do not keep the process alive, and nothing waits on them;
                // completion is reported only through the events.
                var t = new Thread(tInit) { IsBackground = true };
                t.Start(enOrder);

            }
            if (enOrder1.Count > 0)
            {
                var tInit = new ParameterizedThreadStart(UpdateRemark);
                var t = new Thread(tInit) { IsBackground = true };
                t.Start(enOrder1);

            }
        }

        private void UpdateRemark(object billOrder)
        {
            try
            {
                var billOrdersList = billOrder as IList<DbEntity.Bill_order>;
                if (billOrdersList == null || billOrdersList.Count < 1)
                {
                    FireUpdateFinishedSafe();
                    return;
                }

                for (int i = 0; i < billOrdersList.Count; ++i)
                {
                    // Checked before each order, so after Stop the order in progress still
                    // finishes and the remaining ones are skipped.
                    if (!_inExc)
                    {
                        return;
                    }

                    // The local save and the shop call sit in separate try blocks: a failed
                    // database update is logged and the shop is still sent the same remark.
                    try
                    {
                        _batchEditSellerNoteDao.Update(billOrdersList[i]);
                    }
                    catch (Exception exp2)
                    {
                        Log.WriteLog("修改订单" + billOrdersList[i].Id + "失败:" + exp2);
                    }
                    try
                    {
                        // The shop order is addressed by Ordercode, not the local Id, and the flag
                        // is sent as the string from Orderremarkflag.ToString().
                        var request = new OrderMemoUpdateRequest { Tid = billOrdersList[i].Ordercode, Memo = billOrdersList[i].Orderremark, Flag = billOrdersList[i].Orderremarkflag.ToString() };

                        OrderMemoUpdateResponse response = ToolServer.YouZ.Order.OrderMemoUpdate(request, billOrdersList[i].Shopid);
                        // A null response and an IsError response are logged separately; neither
                        // stops the loop.
                        if (response != null)
                        {
                            if (response.IsError)
                            {
                                Log.WriteLog("网店订单中修改订单" + billOrdersList[i].Id + "失败");
                            }
                        }
                        else
                        {
                            Log.WriteLog("OrderMemoUpdateResponse请求失败");
                        }

                    }
                    catch (Exception exp2)
                    {
                        Log.WriteLog("网店订单中修改订单" + billOrdersList[i].Id + "失败:" + exp2);
                    }
                    // Every order is counted whether or not its saves succeeded. The increment and
                    // the progress event share the lock, so each event reports its own count and
                    // only the event for the last order sees the count reach the total.
                    lock (_lockobj)
                    {
                        _curIndex++;
                        FireProgressChangedSafe();
                    }

                }
            }
            catch (Exception exp)
            {
                Log.WriteLog("修改订单失败:" + exp);
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// 上传备注到有赞 
        /// </summary>
        public bool UploadRemark(DbEntity.Bill_order billOrder)
        {
            // Returns true only when a response arrives without IsError; a null response, an error
            // response or an exception each logs and returns false. Unlike UpdateRemark, it writes
            // nothing to the database.
            try
            {
                var request = new OrderMemoUpdateRequest
                                  {
                                      Tid = billOrder.Ordercode,
                                      Memo = billOrder.Orderremark,
                                      Flag = billOrder.Orderremarkflag.ToString()
                                  };

                OrderMemoUpdateResponse response = ToolServer.YouZ.Order.OrderMemoUpdate(request, billOrder.Shopid);
                if (response != null)
                {
                    if (response.IsError)
                    {
                        Log.WriteLog("网店订单中修改订单" + billOrder.Id + "失败");
                        return false;
                    }
                }
                else
                {
                    Log.WriteLog("OrderMemoUpdateResponse请求失败");
                    return false;
                }

            }
            catch (Exception exp2)
            {
                Log.WriteLog("网店订单中修改订单" + billOrder.Id + "失败:" + exp2.ToString());
               return false;
            }
            return true;
        }

        public void Stop()
        {
            _inExc = false;
        }

        private bool _inExc;
        /// <summary>
        /// _curIndex is written by both workers under _lockobj; _totalCount is set once per Update.
        /// </summary>
        private int _curIndex;
        private int _totalCount;

        private void FireProgressChanged()
        {
            if (CheckProgressChanged != null)
            {
                // Example: with 5 orders and 2 done, the text reports a total of 5, 2 done and 3
                // remaining.
                CheckProgressChanged(_curIndex, "共 " + _totalCount + " 条订单,已修改 " + _curIndex + " 条，剩余 " + (_totalCount - _curIndex) + "条!");
            }
            // Checked after every progress event; with counts rising by one under the lock, only
            // the event for the last order meets it.
            if (_curIndex >= _totalCount)
            {
                FireUpdateFinishedSafe();
            }
        }

        private delegate void FireProgressChangedDel();
        /// <summary>
        /// Static, so the lock is shared by every instance of this service, not just by the two
        /// workers of one Update.
        /// </summary>
        private static readonly object _lockobj = new object();
        private void FireProgressChangedSafe()
        {
            // When the caller is not on InvokeLabel's thread, the event is run through
            // InvokeLabel.Invoke; otherwise it runs directly on the current thread.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                var rd = new FireProgressChangedDel(FireProgressChanged);
                ToolServer.InvokeLabel.Invoke(rd, null);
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
                UpdateFinished();
            }
        }

        private void FireUpdateFinishedSafe()
        {
            // Same routing as the progress event; the empty-input paths in Update and UpdateRemark
            // also reach here, from the calling or worker thread.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                var rd = new FireUpdateFinishedDel(FireUpdateFinished);
                ToolServer.InvokeLabel.Invoke(rd, null);
            }
            else
            {
                FireUpdateFinished();
            }
        }

        private string GetdealNoteType(int typeId)
        {
            // Maps 1 to 5 to colour names; any other value gives an empty string.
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

        #endregion
    }
}
