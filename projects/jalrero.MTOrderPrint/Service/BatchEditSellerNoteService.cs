/*
 * Reads orders with product summaries, writes edited seller notes back to the database on two
 * background threads while reporting progress, and pushes one order's note to its marketplace.
 * Update splits the orders by index parity and starts one thread per half. Each thread runs
 * UpdateRemark, which saves one order at a time and, under a static lock, bumps the shared counter
 * and raises progress. Progress and finish events are marshalled through ToolServer.InvokeLabel,
 * and UpdateFinished follows once the counter reaches the total. Stop clears a flag that both
 * threads check before each order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IDao;
using jalrero.MTOrderPrint.IService;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using System.Threading;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Map;
using Pdd.Api.Util.RPC;
using Pdd.Api.Request;
using Open.Paipai.Request;

namespace jalrero.MTOrderPrint.Service
{
    public class BatchEditSellerNoteService : IBatchEditSellerNoteService, IServiceBase
    {
        private readonly IBatchEditSellerNoteDao _batchEditSellerNoteDao;
        /// <summary>
        /// Static, so this lock is shared by every instance of the service, not just the one
        /// running an update.
        /// </summary>
        private static readonly object _lockobj = new object();
        string productName = "";
        IList<Bill_orderProduct> billOrderProductsList = null;

        /// <summary>
        /// Counts the orders processed by both worker threads together. Apart from the reset in
        /// Update, it only changes inside the lock on _lockobj.
        /// </summary>
        private int _curIndex;
        private int _totalCount;
        /// <summary>
        /// Set true by Update and false by Stop. The workers read it before each order, so an order
        /// already being saved still finishes.
        /// </summary>
        private bool _inExc;


        public BatchEditSellerNoteService(IBatchEditSellerNoteDao batchEditSellerNoteDao)
        {
            _batchEditSellerNoteDao = batchEditSellerNoteDao;
        }

        public IList<Bill_order> GetBillOrders(IList<int> orderCode, out Dictionary<int, string> dicInfo)
        {
            dicInfo = new Dictionary<int, string>();
            //获取订单信息
            IList<Bill_order> billOrdersList = null;
            try
            {
                billOrdersList = _batchEditSellerNoteDao.GetBillOrders(orderCode);
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取订单表失败:" + ex);
            }

            // Unlike the address variant of this method, an empty result also returns null here.
            if (billOrdersList == null || billOrdersList.Count < 1)
            {
                return null;
            }



            foreach (var item in billOrdersList)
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
                    //如果一个订单只有一件商品
                    if (billOrderProductsList.Count == 1)
                    {
                        productName = billOrderProductsList[0].Productname;
                    }

                    //如果一个订单有多件商品
                    if (billOrderProductsList.Count > 1)
                    {
                        productName = "[多件] ";
                        foreach (var billOrderProduct in billOrderProductsList)
                        {
                            productName += billOrderProduct.Productname + " ;";
                        }

                    }

                    dicInfo[item.Id] = productName.TrimEnd(';');
                }
                else
                {
                    dicInfo[item.Id] = "";
                }
            }

            return billOrdersList;
        }

        /// <summary>
        /// Passes straight through: it builds no product summary and handles no exceptions, so DAO
        /// failures reach the caller.
        /// </summary>
        public IList<Bill_order> GetBillOrders(IList<int> orderCode)
        {
            return _batchEditSellerNoteDao.GetBillOrders(orderCode);
        }

        public void Update(IList<Bill_order> billOrdersList)
        {
            // Reset before the empty check, so a new run never starts from the previous run's
            // count.
            _curIndex = 0;

            if (billOrdersList == null || billOrdersList.Count < 1)
            {
                FireUpdateFinishedSafe();
                return;
            }
            IList<Bill_order> billResult = new List<Bill_order>();
            IList<Bill_order> billTemp = new List<Bill_order>();
            // Example: five orders put indices 0, 2 and 4 in billResult and 1 and 3 in billTemp.
            // _totalCount is 5, and the two threads together raise progress five times.
            for (int i = 0; i < billOrdersList.Count; i++)
            {
                if (i % 2 == 0) {
                    billResult.Add(billOrdersList[i]);
                }
                if (i % 2 == 1)
                {
                    billTemp.Add(billOrdersList[i]);
                }
            }
            _totalCount = billOrdersList.Count;
            _inExc = true;
            // A single order leaves billTemp empty, so only one thread starts.
            if (billResult.Count > 0) {
                new Thread(new ParameterizedThreadStart(UpdateRemark)) { IsBackground = true }.Start(billResult);
            }
            if (billTemp.Count > 0) {
                new Thread(new ParameterizedThreadStart(UpdateRemark)) { IsBackground = true }.Start(billTemp);
            }
        }

        public event CheckProgressChanged CheckProgressChanged;
        public event UpdateFinished UpdateFinished;

        public void Stop()
        {
            _inExc = false;
        }

        //修改订单备注
        void UpdateRemark(object billOrder)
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
                    // After Stop the thread returns early, so _curIndex stays below _totalCount
                    // and the progress path does not raise UpdateFinished.
                    if (!_inExc)//停止修改
                        return;

                    //更新数据库
                    try
                    {
                        _batchEditSellerNoteDao.Update(billOrdersList[i]);
                    }
                    catch (Exception ex)
                    {
                        // A failed save is only logged and is still counted below, so progress
                        // reaches the total even when some updates fail.
                        Log.WriteLog("修改订单" + billOrdersList[i].Id + "失败:" + ex);
                    }

                    //更新界面上的进度条
                    lock (_lockobj)
                    {
                        _curIndex++;

                        // Raised while the lock is held, so the two threads report one at a time
                        // and each report shows the count it just set.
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

        //修改后台的
        public Boolean UploadRemark(Bill_order billOrder)
        {

            // Dispatches on the shop's Sysid. A value of 1 sends a Taobao trade memo with the
            // numeric flag, and 2 sends a Paipai seller note with the flag turned into a color
            // name. Any other value sends nothing and still returns true. Any exception, including
            // one from the shop lookup or a number conversion, is logged and gives false.
            try
            {
                Sys_shop shop = ToolServer.ShopData.GetShopById(billOrder.Shopid);
                if (shop.Sysid == 1)
                {
                    Top.Api.Request.TradeMemoUpdateRequest request = new Top.Api.Request.TradeMemoUpdateRequest();
                    request.Memo = billOrder.Orderremark;
                    request.Flag = billOrder.Orderremarkflag;
                    request.Tid = DataConvert.ToLong(billOrder.Ordercode);
                    ToolServer.Taobao.Trade.MemoUpdate(request, billOrder.Shopid);

                }
                else if (shop.Sysid == 2)
                {
                    // The Paipai request takes the shop's Username converted to a number, and
                    // takes the flag as a color name from GetdealNoteType.
                    ModifySellerNoteRequest request = new ModifySellerNoteRequest(DataConvert.ToLong(shop.Username), billOrder.Ordercode, billOrder.Orderremark, GetdealNoteType(billOrder.Orderremarkflag));
                    ToolServer.Paipai.Deal.ModifySellerNote(request, shop.Id);
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog("网店订单中修改订单" + billOrder.Id + "失败:" + ex.ToString());
                return false;
            }


            return true;
        }

        private string GetdealNoteType(int typeId)
        {
            // Flags 1 to 5 map to the five color names; any other value, such as 0, gives an empty
            // string.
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

        #region 触发事件

        private void FireProgressChanged()
        {
            if (CheckProgressChanged != null)
            {
                // Example: with a total of 5 and 2 done, the text reads "共 5 条订单,已修改 2 条，剩余 3条!".
                CheckProgressChanged(_curIndex, "共 " + _totalCount + " 条订单,已修改 " + _curIndex + " 条，剩余 " + (_totalCount - _curIndex) + "条!");
            }

            // Uses >=, so the finish event fires from whichever thread makes the last increment.
            if (_curIndex >= _totalCount)
            {
                FireUpdateFinishedSafe();
            }
        }

        private delegate void FireProgressChangedDel();

        private void FireProgressChangedSafe()
        {
            // From a worker thread the delegate runs through InvokeLabel.Invoke, which waits until
            // the owning thread has run it.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressChangedDel method = new FireProgressChangedDel(FireProgressChanged);
                ToolServer.InvokeLabel.Invoke(method);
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

        private void FireUpdateFinishedSafe()
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireUpdateFinishedDel method = new FireUpdateFinishedDel(FireUpdateFinished);
                ToolServer.InvokeLabel.Invoke(method);
            }
            else
            {
                FireUpdateFinished();
            }
        }
        #endregion


    }
}
