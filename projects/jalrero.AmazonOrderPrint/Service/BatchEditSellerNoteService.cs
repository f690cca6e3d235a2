/*
 * Loads orders together with a one-line product summary for each, then writes edited seller notes
 * back to the database and pushes them to each shop's platform. Update splits the orders by even
 * and odd position and runs each half on its own background thread through UpdateRemark. Both
 * threads share _curIndex, _totalCount and _inExc, and Stop clears _inExc so each thread returns
 * before its next order. Progress and completion reach listeners through CheckProgressChanged and
 * UpdateFinished, marshalled onto the thread of ToolServer.InvokeLabel when needed. UploadRemark
 * performs the same platform push for one order synchronously and reports success as a bool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.AmazonOrderPrint.IService;
using jalrero.AmazonOrderPrint.IDao;
using jalrero.AmazonOrderPrint.DbEntity;
using Open.Paipai.Request;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.AmazonOrderPrint.Service
{
    public class BatchEditSellerNoteService : IBatchEditSellerNoteService
    {
        private readonly IBatchEditSellerNoteDao _batchEditSellerNoteDao;

        /// <summary>
        /// 线程锁、调用控件invoke锁
        /// </summary>
        private static readonly object _lockobj = new object();

        /// <summary>
        /// 当前已修改数量
        /// </summary>
        private int _curIndex = 0;

        /// <summary>
        /// 正在操作
        /// </summary>
        private bool _inExc = false;

        /// <summary>
        /// 订单总数量
        /// </summary>
        private int _totalCount;

        /// <summary>
        /// Scratch text for the product summary that GetBillOrders builds; it is reassigned for
        /// each order that has products.
        /// </summary>
        string productName = "";

        /// <summary>
        /// 订单商品实体集
        /// </summary>
        private IList<Bill_orderProduct> billOrderProductsList;

        public BatchEditSellerNoteService(IBatchEditSellerNoteDao batchEditSellerNoteDao)
        {
            _batchEditSellerNoteDao = batchEditSellerNoteDao;
        }

        /// <summary>
        /// Returns the orders for the given ids and fills dicInfo with one product summary per
        /// order id. One product gives its name. Several give "[多件] " followed by each name and "
        /// ;", with trailing semicolons trimmed: names A and B give "[多件] A ;B ".
        /// </summary>
        public IList<Bill_order> GetBillOrders(IList<int> orderCode,out Dictionary<int,string> dicInfo)
        {
            dicInfo = new Dictionary<int, string>();
            IList<Bill_order> orderList = null;

            try
            {
                orderList = _batchEditSellerNoteDao.GetBillOrders(orderCode);
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取订单表失败:" + ex);
            }

            // A failed read and an empty result both end here with null, leaving dicInfo empty.
            if (orderList == null || orderList.Count < 1)
            {
                return null;
            }

            foreach (Bill_order order in orderList)
            {
                try
                {
                    // If this read fails, the product list is cleared so this order gets an
                    // empty summary.
                    this.billOrderProductsList = _batchEditSellerNoteDao.GetBillOrderProduct(order.Id);
                }
                catch (Exception ex)
                {
                    this.billOrderProductsList = null;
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
                        foreach (Bill_orderProduct oProduct in billOrderProductsList)
                        {
                            productName += oProduct.Productname + " ;";
                        }
                    }

                    // Indexer assignment, so a repeated order id overwrites its earlier entry
                    // instead of throwing.
                    dicInfo[order.Id] = productName.TrimEnd(';');
                }
                else
                {
                    dicInfo[order.Id] =  "";
                }


            
            }



            return orderList;
        }

        /// <summary>
        /// 获取订单
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        public IList<Bill_order> GetBillOrders(IList<int> orderCode)
        {
            // This overload has no try/catch, so DAO exceptions reach the caller, unlike the
            // overload above.
            return _batchEditSellerNoteDao.GetBillOrders(orderCode);
        }

        /// <summary>
        /// Starts the update and returns at once; only UpdateFinished signals the end. The counter
        /// is reset first so progress restarts at zero for each run.
        /// </summary>
        public void Update(IList<Bill_order> billOrdersList)
        {
            _curIndex = 0;
            if (billOrdersList == null || billOrdersList.Count < 1)
            {
                FireUpdateFinishedSafe();
                return;
            }
            IList<Bill_order> list1 = new List<Bill_order>(); //第一个线程
            IList<Bill_order> list2 = new List<Bill_order>(); //第二个线程
            // Alternating split: for 5 orders, indices 0, 2 and 4 go to list1 and indices 1 and 3
            // go to list2.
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

            // _totalCount and _inExc must be set before either thread starts. The worker loop
            // checks _inExc before each order, and FireProgressChanged compares _curIndex with
            // _totalCount.
            _totalCount = billOrdersList.Count;
            _inExc = true;
            if (list1.Count > 0)
            {
                new System.Threading.Thread(UpdateRemark) { IsBackground = true }.Start(list1);
            }
            // With a single order list2 stays empty, so only one thread runs.
            if (list2.Count > 0)
            {
                new System.Threading.Thread(UpdateRemark) { IsBackground = true }.Start(list2);
            }
        }

        public void Stop()
        {
            // Only clears the flag. Each worker finishes its current order and returns at its next
            // check, and UpdateFinished is raised only if the counter had already reached the
            // total.
            _inExc = false;
        }


        #region Event Handle

        /// <summary>
        /// 修改进度变化
        /// </summary>
        public event CheckProgressChanged CheckProgressChanged;

        /// <summary>
        /// Raised once _curIndex reaches _totalCount, or immediately when Update gets an empty
        /// list.
        /// </summary>
        public event UpdateFinished UpdateFinished;

        #endregion

        #region Method

        /// <summary>
        /// 直接更新
        /// </summary>
        /// <param name="billOrder"></param>
        private void UpdateRemark(object billOrder)
        {
            // Thread body; its argument is one half built by Update. For each order it saves
            // locally, then pushes the note to the shop's platform, and counts the order as done
            // whether or not either step failed.
            try
            {
                IList<Bill_order> orderslist = billOrder as IList<Bill_order>;
                if (orderslist == null || orderslist.Count < 1)
                {
                    FireUpdateFinishedSafe();
                    return;
                }

                for (int i = 0; i < orderslist.Count; i++)
                {
                    if (_inExc == false)
                    {
                        return;
                    }
                    // The database save and the platform push are caught separately, so a failed
                    // save still lets the push run, and the reverse.
                    try
                    {
                        _batchEditSellerNoteDao.Update(orderslist[i]);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("修改订单" + orderslist[i].Id + "失败:" + ex);
                    }
                    try
                    {
                        Renrafen.ToolBox.DbEntity.Sys_shop shopWangwang = ToolServer.ShopData.GetShopById(orderslist[i].Shopid);
                        // Sysid 1 sends a TOP memo update using the order code as tid. Sysid 2
                        // sends a Paipai seller note using the shop user name as seller id and the
                        // flag mapped to a colour. Any other Sysid gets only the local save.
                        if (shopWangwang.Sysid == 1)
                        {
                            Top.Api.Request.TradeMemoUpdateRequest req = new Top.Api.Request.TradeMemoUpdateRequest();
                            req.Memo = orderslist[i].Orderremark;
                            req.Flag = orderslist[i].Orderremarkflag;
                            req.Tid = Renrafen.CommonUtil.DataConvert.ToLong(orderslist[i].Ordercode);
                            // 上传用户备注

                            ToolServer.Taobao.Trade.MemoUpdate(req, orderslist[i].Shopid);

                          
                        }
                        else if (shopWangwang.Sysid == 2)
                        {
                            ModifySellerNoteRequest request = new ModifySellerNoteRequest(
                                Renrafen.CommonUtil.DataConvert.ToLong(shopWangwang.Username), orderslist[i].Ordercode,
                                orderslist[i].Orderremark, GetdealNoteType(orderslist[i].Orderremarkflag));

                            // 上传用户备注
                            ToolServer.Paipai.Deal.ModifySellerNote(request, shopWangwang.Id);
                        }
                    }
                    catch (Exception ex)
                    {
                        Renrafen.CommonUtil.Log.WriteLog("网店订单中修改订单" + orderslist[i].Id + "失败:" + ex);
                    }

                    // The lock is static, so both threads' increments and the progress message
                    // each triggers are serialised.
                    lock (_lockobj)
                    {
                        _curIndex++;
                        FireProgressChangedSafe();
                    }


                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("修改订单失败:" + ex);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="billOrder"></param>
        /// <returns></returns>
        public bool UploadRemark(Bill_order billOrder)
        {
            // Synchronous single-order version of the platform push in UpdateRemark, with no
            // database save and no progress state. It returns false only on an exception, so a
            // shop with another Sysid returns true without sending anything.
            try
            {
                Renrafen.ToolBox.DbEntity.Sys_shop shopWangwang = ToolServer.ShopData.GetShopById(billOrder.Shopid);
                if (shopWangwang.Sysid == 1)
                {
                    Top.Api.Request.TradeMemoUpdateRequest req = new Top.Api.Request.TradeMemoUpdateRequest();
                    req.Memo = billOrder.Orderremark;
                    req.Flag = billOrder.Orderremarkflag;
                    req.Tid = Renrafen.CommonUtil.DataConvert.ToLong(billOrder.Ordercode);
                    // 上传用户备注

                    ToolServer.Taobao.Trade.MemoUpdate(req, billOrder.Shopid);
                }
                else if (shopWangwang.Sysid == 2)
                {
                    ModifySellerNoteRequest request = new ModifySellerNoteRequest(
                        Renrafen.CommonUtil.DataConvert.ToLong(shopWangwang.Username), billOrder.Ordercode,
                        billOrder.Orderremark, GetdealNoteType(billOrder.Orderremarkflag));

                    // 上传用户备注
                    ToolServer.Paipai.Deal.ModifySellerNote(request, shopWangwang.Id);
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("网店订单中修改订单" +
                                             billOrder.Id+ "失败:" + ex.ToString());
                return false;
            }

            return true;
        }

        /// <summary>
        /// 把备注标记转换为拍拍所对应的标记
        /// </summary>
        /// <param name="typeId"></param>
        /// <returns></returns>
        private string GetdealNoteType(int typeId)
        {
            // Flags 1 to 5 map to Paipai colour names; any other value, including 0, yields an
            // empty string.
            switch (typeId)
            {
                case 1: return "RED";
                case 2: return "YELLOW";
                case 3: return "GREEN";
                case 4: return "BLUE";
                case 5: return "PINK";
                default: return "";
            }
        }

        /// <summary>
        /// Called under _lockobj after each increment. With 10 orders and 3 done, the text reads "共
        /// 10 条订单,已修改 3 条，剩余 7条!". Completion fires here once the count reaches the total, so
        /// whichever thread processes the last order triggers it.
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
        private delegate void FireProgressChangedDel();

        /// <summary>
        /// Invoke blocks the worker until the UI thread has run the handler, and the worker still
        /// holds _lockobj while it waits.
        /// </summary>
        private void FireProgressChangedSafe()
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressChangedDel dght = FireProgressChanged;
                ToolServer.InvokeLabel.Invoke(dght);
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
        /// Used both from worker threads and from the empty-list paths, which can run on the
        /// caller's thread.
        /// </summary>
        private void FireUpdateFinishedSafe()
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireUpdateFinishedDel dght = FireUpdateFinished;
                ToolServer.InvokeLabel.Invoke(dght);
            }
            else
            {
                FireUpdateFinished();
            }
        }
        #endregion
    }
}
