/*
 * Edits seller remarks on many orders at once, saving each one locally and syncing it to the
 * order's online shop, and reports progress and completion through events. GetBillOrders loads the
 * orders with a product summary per order id. Update splits the orders by index parity between two
 * background threads running UpdateRemark. Each thread saves an order through the DAO, pushes the
 * remark to the shop chosen by its Sysid, then counts it under a static lock. Events are
 * marshalled to the thread owning ToolServer.InvokeLabel, finished fires when the count reaches
 * the total, and Stop only clears the _inExc flag the workers poll.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;

namespace jalrero.OrderPrint.Service
{

    /// <summary>
    /// 批量修改卖家备注
    /// </summary>
    public class BatchEditSellerNoteService : IBatchEditSellerNoteService, IServiceBase
    {
        #region

        /// <summary>
        /// 订单明细列表
        /// </summary>
        private IList<Bill_orderProduct> billOrderProductsList;

        /// <summary>
        /// 订单明细中商品名称
        /// </summary>
        private string productName = "";

        /// <summary>
        /// 进度改变
        /// </summary>
        public event CheckProgressChanged CheckProgressChanged;

        /// <summary>
        /// 完成更新
        /// </summary>
        public event UpdateFinished UpdateFinished;

        #endregion

        #region 变量

        /// <summary>
        /// Static, so all instances serialise their progress updates on the same lock.
        /// </summary>
        private static readonly object _lockobj = new object();

        private int _curIndex = 0;
        /// <summary>
        /// Update sets this and Stop clears it; each worker checks it before every order.
        /// </summary>
        private bool _inExc = false;
        private int _totalCount;
        private readonly IBatchEditSellerNoteDao _batchEditSellerNoteDao;

        #endregion

        #region 公共方法

        #region 构造方法

        /// <summary>
        /// 初始化BatchEditSellerNote
        /// </summary>
        /// <param name="batchEditSellerNoteDao"></param>
        public BatchEditSellerNoteService(IBatchEditSellerNoteDao batchEditSellerNoteDao)
        {
            _batchEditSellerNoteDao = batchEditSellerNoteDao;
        }

        #endregion

        #region 公开方法

        /// <summary>
        /// 获取订单列表
        /// </summary>
        /// <param name="orderCode">订单号列表</param>
        /// <param name="dicInfo">转入商品名称</param>
        /// <returns></returns>
        public IList<Bill_order> GetBillOrders(IList<int> orderCode, out Dictionary<int, string> dicInfo)
        {
            // dicInfo exists before any fetch, so it is empty rather than null whenever null is
            // returned.
            dicInfo = new Dictionary<int, string>();
            IList<Bill_order> billOrdersList = null;
            try
            {
                //从数据库获取订单列表
                billOrdersList = _batchEditSellerNoteDao.GetBillOrders(orderCode);
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取订单表失败:" + ex);
            }

            // An empty result also returns null here, not an empty list.
            if (billOrdersList == null || billOrdersList.Count < 1)
            {
                return null;
            }

            foreach (Bill_order billOrder in billOrdersList)
            {
                billOrderProductsList = null;
                try
                {
                    //获取订单明细列表
                    billOrderProductsList = _batchEditSellerNoteDao.GetBillOrderProduct(billOrder.Id);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("获取订单商品表失败:" + ex);
                }

                // One product gives its name; several give "[多件] " followed by each name and " ;".
                // For example, A and B end up as "[多件] A ;B " once the last semicolon is trimmed.
                if (billOrderProductsList != null && billOrderProductsList.Count > 0)
                {
                    if (billOrderProductsList.Count == 1)
                    {
                        productName = billOrderProductsList[0].Productname;
                    }
                    if (billOrderProductsList.Count > 1)
                    {
                        productName = "[多件] ";
                        foreach (Bill_orderProduct Product in billOrderProductsList)
                        {
                            productName = productName + Product.Productname + " ;";
                        }
                    }
                    dicInfo[billOrder.Id] = productName.TrimEnd(';');
                }
                else
                {
                    // Orders with no products, or whose lookup threw, still get an empty entry, so
                    // every returned order id is a key.
                    dicInfo[billOrder.Id] = "";
                }
            }
            return billOrdersList;
        }



        /// <summary>
        /// 获取订单列表
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        public IList<Bill_order> GetBillOrders(IList<int> orderCode)
        {
            // A plain fetch with no product summary and no error handling, so DAO exceptions reach
            // the caller.
            return _batchEditSellerNoteDao.GetBillOrders(orderCode);
        }

        /// <summary>
        /// 批量修改卖家备注
        /// </summary>
        public void Update(IList<Bill_order> billOrdersList)
        {
            // Only the progress index is reset here. _totalCount is set later, once the list is
            // known to be non-empty.
            _curIndex = 0;

            if (billOrdersList == null || billOrdersList.Count < 1)
            {
                FireUpdateFinishedSafe();
                return;
            }

            IList<Bill_order> billOrdersList1 = new List<Bill_order>();
            IList<Bill_order> billOrdersList2 = new List<Bill_order>();

            // Orders alternate between two worker lists by index. For example, 5 orders give
            // indexes 0, 2, 4 to one thread and 1, 3 to the other.
            for (int i = 0; i < billOrdersList.Count; i++)
            {
                if (i % 2 == 0)
                {
                    billOrdersList1.Add(billOrdersList[i]);
                }

                if (i % 2 == 1)
                {
                    billOrdersList2.Add(billOrdersList[i]);
                }
            }

            _totalCount = billOrdersList.Count;
            _inExc = true;
            if (billOrdersList1.Count > 0)
            {
                // These threads aren't recorded anywhere, so stopping relies only on _inExc.
                var bThread1 = new Thread(UpdateRemark) { IsBackground = true };
                bThread1.Start(billOrdersList1);
            }

            if (billOrdersList2.Count > 0)
            {
                var bThread1 = new Thread(UpdateRemark) { IsBackground = true };
                bThread1.Start(billOrdersList2);
            }
        }

        /// <summary>
        /// 停止
        /// </summary>
        public void Stop()
        {
            // Workers notice this before their next order. The order in progress, including its
            // shop sync, runs to the end, and no finished event is raised here.
            _inExc = false;
        }

        /// <summary>
        /// 修改卖家备注(package)
        /// </summary>
        private void UpdateRemark(object billOrder)
        {
            try
            {
                // A null or empty batch raises finished straight away. Update never passes one,
                // because it only starts threads for non-empty lists.
                IList<Bill_order> billOrdersList = billOrder as IList<Bill_order>;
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
                        // A failed local save is logged, and the shop sync below still runs for
                        // that order.
                        _batchEditSellerNoteDao.Update(billOrdersList[i]);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("修改订单" + billOrdersList[i].Id + "失败:" + ex);
                    }

                    try
                    {
                        //同步网店订单备注
                        Sys_shop shop = ToolServer.ShopData.GetShopById(billOrdersList[i].Shopid);
                        // Sysid 1 sends a trade memo update through ToolServer.Taobao, and 2 sends
                        // a seller note through ToolServer.Paipai. Other values sync nothing, but
                        // the order still counts as progress. Any exception in the sync is logged
                        // for that order and the loop goes on.
                        if (shop.Sysid == 1)
                        {
                            // The memo drops everything from the first [满就送] marker on, so
                            // "abc[满就送]x" is sent as "abc"; without the marker the whole remark
                            // goes. Tid is the order code parsed to a long.
                            var request = new Top.Api.Request.TradeMemoUpdateRequest
                            {
                                Memo = billOrdersList[i].Orderremark.IndexOf("[满就送]") >= 0 ? billOrdersList[i].Orderremark.Substring(0, billOrdersList[i].Orderremark.IndexOf("[满就送]")) : billOrdersList[i].Orderremark,
                                Flag = billOrdersList[i].Orderremarkflag,
                                Tid = billOrdersList[i].Ordercode.ToLong(),
                            };
                            ToolServer.Taobao.Trade.MemoUpdate(request, billOrdersList[i].Shopid);
                        }
                        else if (shop.Sysid == 2)
                        {
                            // The seller's numeric id is parsed from the shop's Username, and
                            // GetdealNoteType turns the remark flag into a colour name.
                            var request = new Open.Paipai.Request.ModifySellerNoteRequest(shop.Username.ToLong(), billOrdersList[i].Ordercode,
                                billOrdersList[i].Orderremark, GetdealNoteType(billOrdersList[i].Orderremarkflag));
                            ToolServer.Paipai.Deal.ModifySellerNote(request, shop.Id);
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog("网店订单中修改订单" + billOrdersList[i].Id + "失败:" + ex);
                    }
                    // Counting happens whether the save or the sync failed, so progress reflects
                    // orders attempted. Reaching _totalCount raises finished from
                    // FireProgressChanged.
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
        /// 上传订单备注
        /// </summary>
        /// <param name="billOrder"></param>
        /// <returns></returns>
        public bool UploadRemark(Bill_order billOrder)
        {
            // Syncs a single order and sends the remark in full, without the [满就送] trimming the
            // batch path applies. It returns false only when an exception is caught; a shop whose
            // Sysid is neither 1 nor 2 returns true with nothing sent.
            try
            {
                Sys_shop shop = ToolServer.ShopData.GetShopById(billOrder.Shopid);
                if (shop.Sysid == 1)
                {
                    var request = new Top.Api.Request.TradeMemoUpdateRequest
                    {
                        Memo = billOrder.Orderremark,
                        Flag = billOrder.Orderremarkflag,
                        Tid = billOrder.Ordercode.ToLong(),
                    };
                    ToolServer.Taobao.Trade.MemoUpdate(request, billOrder.Shopid);
                }
                else if (shop.Sysid == 2)
                {
                    var request = new Open.Paipai.Request.ModifySellerNoteRequest(shop.Username.ToLong(), billOrder.Ordercode,
                        billOrder.Orderremark, GetdealNoteType(billOrder.Orderremarkflag));
                    ToolServer.Paipai.Deal.ModifySellerNote(request, shop.Id);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("网店订单中修改订单" + billOrder.Id + "失败:" + ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 返回留言备注类型
        /// </summary>
        /// <param name="typeId"></param>
        /// <returns></returns>
        private string GetdealNoteType(int typeId)
        {
            // Used only for the Paipai request. Flag 3 gives GREEN, and any value outside 1 to 5,
            // including 0, gives an empty string.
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

        #region 私有方法

        /// <summary>
        /// 进度回调
        /// </summary>
        private delegate void FireProgressChangedDel();
        private void FireProgressChanged()
        {
            if (CheckProgressChanged != null)
            {
                // For a total of 10 after 3 orders, the text reads 共 10 条订单,已修改 3 条，剩余 7条!
                CheckProgressChanged(_curIndex, "共 " + _totalCount + " 条订单,已修改 " + _curIndex + " 条，剩余 " + (_totalCount - _curIndex) + "条!");
            }
            // Both workers pass through here, and whichever one brings the count to the total
            // raises finished.
            if (_curIndex >= _totalCount)
            {
                FireUpdateFinishedSafe();
            }
        }

        /// <summary>
        /// 进度回调安全
        /// </summary>
        private void FireProgressChangedSafe()
        {
            // Handlers run on the thread owning ToolServer.InvokeLabel. Invoke blocks the worker,
            // which holds _lockobj at that point, until the handlers return.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressChangedDel fun = FireProgressChanged;
                ToolServer.InvokeLabel.Invoke(fun);
            }
            else
            {
                FireProgressChanged();
            }
        }

        /// <summary>
        /// 完成回调
        /// </summary>
        private delegate void FireUpdateFinishedDel();
        private void FireUpdateFinished()
        {
            // Unlike progress, the finished event carries no count or message.
            if (UpdateFinished != null)
            {
                UpdateFinished();
            }
        }


        /// <summary>
        /// 回调安全
        /// </summary>
        private void FireUpdateFinishedSafe()
        {
            // Uses the same marshalling as FireProgressChangedSafe, so a worker waits here until
            // the finished handlers return.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireUpdateFinishedDel fun = FireUpdateFinished;
                ToolServer.InvokeLabel.Invoke(fun);
            }
            else
            {
                FireUpdateFinished();
            }
        }

        #endregion

        #endregion
    }
}
