/*
 * Supports batch editing of seller remarks on orders. It loads orders together with product-name
 * summaries and saves the edited remarks to the local store on up to two background threads.
 * Progress and completion are reported through events raised on the thread that owns InvokeLabel.
 * Update resets the shared counters, and the workers increment them under a lock; Stop clears a
 * flag that the workers check before each order. UploadRemark separately pushes one order's remark
 * and flag to the online shop, choosing Taobao or Paipai by the shop's Sysid. Callers should
 * subscribe to the events before calling Update.
 */
using jalrero.XPOrderPrint.DbEntity;
using jalrero.XPOrderPrint.IDao;
using jalrero.XPOrderPrint.IService;
using Open.Paipai.Request;
using Open.Paipai.Response;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Collections.Generic;
using System.Threading;
using Renrafen.ToolBox.DbEntity;
using jalrero.XPOrderPrint.Common;
using Top.Api.Request;
using Top.Api.Response;

namespace jalrero.XPOrderPrint.Service
{
    /// <summary>
    /// 批量修改备注信息
    /// </summary>
    public class BatchEditSellerNoteService : IBatchEditSellerNoteService
    {
        private readonly IBatchEditSellerNoteDao _batchEditSellerNoteDao;
        /// <summary>
        /// Static, so one lock object serves every instance. It makes the counter increment and the
        /// progress report one step across both worker threads.
        /// </summary>
        private static readonly object _lockobj = new object();
        /// <summary>
        /// Count of orders processed so far in the current Update, whether or not their save
        /// succeeded.
        /// </summary>
        private int _curIndex;
        /// <summary>
        /// Set to true by Update and false by Stop. Each worker reads it before every order.
        /// </summary>
        private bool _inExc;
        /// <summary>
        /// Number of orders in the current Update. It is compared with _curIndex to decide when the
        /// run is finished.
        /// </summary>
        private int _totalCount;
        public BatchEditSellerNoteService(IBatchEditSellerNoteDao batchEditSellerNoteDao)
        {
            _batchEditSellerNoteDao = batchEditSellerNoteDao;
        }


        /// <summary>
        /// 获取订单信息
        /// </summary>
        /// <param name="orderCode">订单ID集合</param>
        /// <returns>订单信息集合</returns>
        public IList<Bill_order> GetBillOrders(IList<int> orderCode, out Dictionary<int, string> dicInfo)
        {
            // Created first, so the out parameter is always assigned, even when null is returned.
            dicInfo = new Dictionary<int, string>();
            IList<Bill_order> billOrders = null;
            try
            {
                billOrders = _batchEditSellerNoteDao.GetBillOrders(orderCode);
            }
            catch (Exception e)
            {
                Log.WriteLog("获取订单表失败:" + e);
            }

            // Unlike a null result, an empty order list also returns null here, so callers get
            // null rather than an empty list.
            if (billOrders == null || billOrders.Count < 1)
            {
                return null;
            }

            foreach (Bill_order billOrder in billOrders)
            {
                billOrderProductsList = null;
                try
                {
                     // The list is reset just before this call. If the call throws, the order
                     // falls through to the empty-name branch.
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
                        foreach (Bill_orderProduct billorderproduct in billOrderProductsList)
                        {
                            productName = productName + billorderproduct.Productname + " ;";
                        }
                    }
                    // For one product the name is used as is. For several, the "[多件] " prefix and
                    // the " ;" separators are built, then trailing semicolons are trimmed.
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
        /// 获取订单信息
        /// </summary>
        /// <param name="orderCode">订单ID集合</param>
        /// <returns>订单信息集合</returns>
        public IList<Bill_order> GetBillOrders(IList<int> orderCode)
        {
            // This overload skips the product names and has no try/catch, so DAO exceptions reach
            // the caller.
            return _batchEditSellerNoteDao.GetBillOrders(orderCode);

        }

        private string productName = "";

        private IList<Bill_orderProduct> billOrderProductsList;
        /// <summary>
        /// Raised with the processed count and a summary text after each order.
        /// </summary>
        public event CheckProgressChanged CheckProgressChanged;
        /// <summary>
        /// Raised when every order is processed, or right away for empty input.
        /// </summary>
        public event UpdateFinished UpdateFinished;

        /// <summary>
        /// 修改信息
        /// </summary>
        /// <param name="billOrdersList"></param>
        public void Update(IList<Bill_order> billOrdersList)
        {
            // The counter is reset before the empty check, so a new run always starts from zero.
            _curIndex = 0;
            if (billOrdersList == null||billOrdersList.Count<1)
            {
                // With nothing to save, the finish event fires at once and no thread starts.
                FireUpdateFinishedSafe();
                return;
            }
            IList<Bill_order>  evenOrders = new List<Bill_order>();
            IList<Bill_order> oddOrders = new List<Bill_order>();
            // Orders are split by even and odd index into two lists. For 5 orders, evenOrders gets
            // indexes 0, 2, 4 and oddOrders gets 1, 3.
            for (int i = 0; i < billOrdersList.Count; i++)
            {
                if (i%2 ==0)
                {
                 evenOrders.Add(billOrdersList[i]);   
                }
                if (i%2 ==1)
                {
                 oddOrders.Add(billOrdersList[i]);  
                }
            }
            // Set only after the split, before any thread starts. The workers compare against it,
            // so it must be in place before they run.
            _totalCount = billOrdersList.Count;
            
            
            // Must be true before the threads start, otherwise their first check would exit
            // straight away.
            _inExc = true;
             if (evenOrders.Count>0)
             {
                 // Background threads do not keep the process alive. Update returns right after
                 // starting them, without waiting.
                 new Thread(UpdateRemark) { IsBackground = true }.Start(evenOrders);
             }
            if (oddOrders.Count>0)
            {
                new Thread(UpdateRemark) { IsBackground = true }.Start(oddOrders);
            }

        }

        /// <summary>
        /// Runs on a worker thread. It takes object because it is started through Thread.Start with
        /// one argument.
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
                    // Stop is honoured only between orders. The order being saved finishes, and a
                    // stopped run never reaches the count that fires UpdateFinished.
                    if (!_inExc)
                        return;
                    try
                    {
                        _batchEditSellerNoteDao.Update(billOrdersList[i]);
                    }
                    catch (Exception e)
                    {
                        // A failed save is logged and still counted below, so progress still
                        // reaches the total.
                        Log.WriteLog("修改订单" + billOrdersList[i].Id + "失败:" + e);
                    }
                    // Both threads share _curIndex. The lock keeps increments apart and ties each
                    // report to its own count. With 5 orders split 3 and 2, whichever thread makes
                    // the fifth increment triggers UpdateFinished from FireProgressChanged.
                    lock (_lockobj)
                    {
                        _curIndex++;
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
                // Ends the worker thread by aborting it, once the loop has finished, returned
                // early or failed.
                Thread.CurrentThread.Abort();
            }
        }


        public void Stop()
        {
            _inExc = false;
        }

        /// <summary>
        /// 在网店订单详情中修改备注
        /// </summary>
        /// <param name="billOrder">订单信息</param>
        /// <returns></returns>

        public bool UploadRemark(Bill_order billOrder)
        {
            bool result;
            try
            {
                // Sysid chooses the platform: 1 goes to Taobao and 2 to Paipai. Any other value
                // sends nothing but still returns true.
                Sys_shop sys_shop = ShopData.GetShopById(billOrder.Shopid);
                //插入远程服务器
                 
                // taobao
                 if (sys_shop.Sysid == 1)
                {
                    TradeMemoUpdateRequest request = new TradeMemoUpdateRequest();
                    request.Memo = billOrder.Orderremark;
                    request.Flag = billOrder.Orderremarkflag;
                    // Taobao's trade id is the order code converted to a long.
                    request.Tid = DataConvert.ToLong(billOrder.Ordercode);
                    Taobao.Trade.MemoUpdate(request, billOrder.Shopid);
                }
                 else if (sys_shop.Sysid ==2)//拍拍
                 {
                     // For Paipai, the shop's Username is converted to a long for the seller id,
                     // and the numeric flag becomes a colour name.
                     ModifySellerNoteRequest modifySellerNoteRequest = new ModifySellerNoteRequest(
                         DataConvert.ToLong(sys_shop.Username), billOrder.Ordercode, billOrder.Orderremark, GetdealNoteType(billOrder.Orderremarkflag));
                    Paipai.Deal.ModifySellerNote(modifySellerNoteRequest,sys_shop.Id);  
                 }
                
                return true;
            }
            catch (Exception e)
            {
                Log.WriteLog("网店订单中修改订单" + billOrder.Id +"失败:"+e.ToString());
                // Any exception, including a failed shop lookup, is logged and gives false.
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Maps a remark flag to the colour name Paipai expects. A value outside the five
        /// OrderRremark members gives an empty string.
        /// </summary>
        private string GetdealNoteType(int typeId)
        {
           var  index =typeId ;
            switch (index)
            {
                case (int)OrderRremark.RED:
                    return "RED";
                case (int)OrderRremark.YELLOW:
                    return "YELLOW";
                case (int)OrderRremark.GREEN:
                    return "GREEN";
                case (int)OrderRremark.BLUE:
                    return "BLUE";
                case (int)OrderRremark.PINK:
                    return "PINK";
                default:
                    return "";
            }
        }

        private void FireProgressChanged()
        {
            // With 5 orders total and 2 done, the text reads "共 5 条订单,已修改 2 条，剩余 3条!".
            if (CheckProgressChanged != null)
                CheckProgressChanged(_curIndex, "共 " + _totalCount + " 条订单,已修改 " + _curIndex + " 条，剩余 " + (_totalCount - _curIndex) +
                                                "条!");
            // Uses >= rather than ==, so finishing is triggered from whichever report reaches the
            // total.
            if (_curIndex >= _totalCount)
                FireUpdateFinishedSafe();
        }

        private void FireProgressChangedSafe()
        {
            // When called from a worker thread, the call is marshalled through InvokeLabel to its
            // owning thread, so handlers run there. Otherwise it is called directly.
            if (Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired)
            {
                var fpg = new FireProgressChangedDel(FireProgressChanged);
                Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.Invoke(fpg);
            }
            else
                FireProgressChanged();
        }

        private void FireUpdateFinished()
        {
            if (UpdateFinished != null)
                UpdateFinished();
        }

        private void FireUpdateFinishedSafe()
        {
            // Same marshalling as for progress, so UpdateFinished handlers also run on
            // InvokeLabel's thread.
            if (Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.InvokeRequired)
            {
                var fpg = new FireUpdateFinishedDel(FireUpdateFinished);
                Renrafen.ToolBox.Tool.ToolServer.InvokeLabel.Invoke(fpg);
            }
            else
                FireUpdateFinished();
        }

        /// <summary>
        /// Parameterless delegates so the private fire methods can be passed to Invoke.
        /// </summary>
        private delegate void FireProgressChangedDel();

        private delegate void FireUpdateFinishedDel();
    }
}
