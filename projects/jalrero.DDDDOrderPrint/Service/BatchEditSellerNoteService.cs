/*
 * Loads orders with a per-order product summary, writes order changes to the database on two
 * background threads that report progress through events, and pushes a seller memo to the shop's
 * platform. Update resets _curIndex and sets _totalCount and _inExc. It then starts one thread for
 * the even positions and one for the odd positions of the list, and both run UpdateRemark.
 * UpdateRemark bumps the shared _curIndex under _lockobj and raises CheckProgressChanged, and when
 * _curIndex reaches _totalCount, FireProgressChanged raises UpdateFinished. Stop clears _inExc,
 * which the threads check before each order, and both events go through ToolServer.InvokeLabel's
 * Invoke whenever InvokeRequired is true.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using jalrero.DDDDOrderPrint.IService;
using Renrafen.ToolBox.Common;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.Common;
using jalrero.DDDDOrderPrint.IDao;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;

namespace jalrero.DDDDOrderPrint.Service
{
    public class BatchEditSellerNoteService : IBatchEditSellerNoteService, IServiceBase
    {
        #region 变量
        private readonly IBatchEditSellerNoteDao _batchEditSellerNoteDao;
        #endregion
        public BatchEditSellerNoteService(IBatchEditSellerNoteDao batchEditSellerNoteDao)
        {
            _batchEditSellerNoteDao = batchEditSellerNoteDao;
        }

        /// <summary>
        /// 当前读取进度 
        /// </summary>
        private int _curIndex;
        /// <summary>
        /// 是否正在运行中
        /// </summary>
        private bool _inExc;

        /// <summary>
        /// 总记录数 
        /// </summary>
        private int _totalCount;

        /// <summary>
        /// Instance field reused by each iteration of GetBillOrders; after the call it still holds
        /// the last order's products.
        /// </summary>
        private IList<Bill_orderProduct> billOrderProductsList;
        /// <summary>
        /// Summary text carried between loop iterations; it is overwritten whenever an order has at
        /// least one product, so an earlier order's text never reaches dicInfo.
        /// </summary>
        private string productName = "";

        /// <summary>
        /// Returns the orders for the given ids and fills dicInfo with one text per order Id. One
        /// product gives its name; several give "[多件] " followed by each name and " ;", with
        /// trailing semicolons trimmed. For products A and B that is "[多件] A ;B ;", trimmed to
        /// "[多件] A ;B " with the trailing space kept. Orders with no products map to an empty
        /// string.
        /// </summary>
        public IList<Bill_order> GetBillOrders(IList<int> orderCode, out Dictionary<int, string> dicInfo)
        {
            // Assigned first so the caller always receives a dictionary, even when null is
            // returned below.
            dicInfo = new Dictionary<int, string>();
            IList<Bill_order> billOrders = null;
            try
            {
                billOrders = _batchEditSellerNoteDao.GetBillOrders(orderCode);
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取订单表失败:" + ex);
            }

            // A failed fetch (logged above) and an empty result both return null, with dicInfo
            // left empty.
            if (billOrders == null || billOrders.Count < 1) return null;

            foreach (var billOrder in billOrders)
            {
                billOrderProductsList = null;
                try
                {
                    // billOrderProductsList is cleared first, so on a failed lookup this order's
                    // text is empty.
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
                        foreach (Bill_orderProduct item in billOrderProductsList)
                        {
                            productName = productName + item.Productname + " ;";
                        }
                    }
                    // Indexer assignment, so a duplicate order Id overwrites the earlier entry
                    // instead of throwing.
                    dicInfo[billOrder.Id] = productName.TrimEnd(';');//备注;
                }
                else
                {
                    dicInfo[billOrder.Id] = "";
                }
            }
            return billOrders;
        }

        /// <summary>
        /// Unlike the overload above, this one has no try/catch, so DAO exceptions reach the
        /// caller.
        /// </summary>
        public IList<Bill_order> GetBillOrders(IList<int> orderCode)
        {
            return _batchEditSellerNoteDao.GetBillOrders(orderCode);
        }

        /// <summary>
        /// Returns as soon as the threads start; the updates and the finished event come later.
        /// Items at indexes 0, 2, 4 go to the first list and 1, 3 to the second, so 5 orders give
        /// lists of 3 and 2 with _totalCount 5. A single order starts only the first thread.
        /// </summary>
        public void Update(IList<Bill_order> billOrdersList)
        {
            _curIndex = 0;
            ///修改订单列表为空，直接结束
            if (billOrdersList == null || billOrdersList.Count < 1)
            {
                // A null or empty list raises UpdateFinished at once and starts no thread.
                FireUpdateFinishedSafe();
                return;
            }

            IList<Bill_order> billOrdersListOne = new List<Bill_order>();//奇数
            IList<Bill_order> billOrdersListTwo = new List<Bill_order>();//偶数

            for (int i = 0; i < billOrdersList.Count; i++)
            {
                if (i % 2 == 0)
                {
                    billOrdersListOne.Add(billOrdersList[i]);
                }

                if (i % 2 == 1)
                {
                    billOrdersListTwo.Add(billOrdersList[i]);
                }
            }

            _totalCount = billOrdersList.Count;

            // Set before the threads start, since UpdateRemark stops at the first order where it
            // sees this flag false.
            _inExc = true;
            if (billOrdersListOne.Count > 0)
            {
                // Background threads do not keep the process alive on exit; each sublist is handed
                // over as the thread's object argument.
                new Thread(UpdateRemark) { IsBackground = true }.Start(billOrdersListOne);
            }
            if (billOrdersListTwo.Count > 0)
            {
                new Thread(UpdateRemark) { IsBackground = true }.Start(billOrdersListTwo);
            }
        }

        /// <summary>
        /// Static, so the counter update is serialized across every instance of this class, not
        /// just within one.
        /// </summary>
        private static readonly object _lockobj = new object();
        /// <summary>
        /// 修改备注
        /// </summary>
        /// <param name="billOrder">订单列表</param>
        private void UpdateRemark(object billOrder)
        {
            try
            {
                // The thread argument arrives as object; anything other than an IList<Bill_order>
                // becomes null and takes the early-finish path.
                IList<Bill_order> list = billOrder as IList<Bill_order>;
                //修改列表为空，直接结束
                if (list == null || list.Count < 1)
                {
                    FireUpdateFinishedSafe();
                    return;
                }
                for (int i = 0; i < list.Count; i++)
                {
                    // Checked before each order, so Stop lets the current update complete;
                    // returning here raises no UpdateFinished.
                    if (_inExc == false)
                    {
                        return;
                    }
                    ///开始修改订单
                    try
                    {
                        _batchEditSellerNoteDao.Update(list[i]);
                    }
                    catch (Exception ex)
                    {
                        // A failed order is logged and still counted below, so progress can reach
                        // _totalCount even when updates fail.
                        Log.WriteLog("修改订单" + list[i].Id + "失败:" + ex);
                    }

                    // Both threads increment _curIndex; the lock keeps each increment together
                    // with the progress event that reads it.
                    lock (_lockobj)
                    {
                        this._curIndex++;
                        FireProgressChangedSafe();//触发事件
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("修改订单失败:" + ex);
            }
            finally
            {
                //结束线程
                Thread.CurrentThread.Abort();
            }
        }
        /// <summary>
        /// 上传卖家备忘录
        /// </summary>
        /// <param name="billOrder"></param>
        /// <returns></returns>
        public bool UploadRemark(Bill_order billOrder)
        {
            try
            {
                 // Sysid 1 sends a Top.Api memo update with the remark, the flag and Ordercode as
                 // a long. Sysid 2 sends a Paipai seller-note request with the shop Username as a
                 // long and the flag turned into a colour name. Any other Sysid sends nothing and
                 // still returns true. Any exception is logged and yields false.
                 Sys_shop shop=  ToolServer.ShopData.GetShopById(billOrder.Shopid);
                 if (shop.Sysid == 1)
                 {
                     var re = new Top.Api.Request.TradeMemoUpdateRequest();
                     re.Memo = billOrder.Orderremark;

                     re.Flag = billOrder.Orderremarkflag;
                     re.Tid = DataConvert.ToLong(billOrder.Ordercode);

                     ToolServer.Taobao.Trade.MemoUpdate(re, billOrder.Shopid);
                 }
                 else if (shop.Sysid == 2)
                 {
                     var re = new Open.Paipai.Request.ModifySellerNoteRequest(DataConvert.ToLong(shop.Username),
                         billOrder.Ordercode, billOrder.Orderremark, GetdealNoteType(billOrder.Orderremarkflag));

                     ToolServer.Paipai.Deal.ModifySellerNote(re, shop.Id);
                 }
            }
            catch (Exception ex)
            {
                Log.WriteLog("网店订单中修改订单" + billOrder.Id + "失败:" + ex.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Maps flags 1 to 5 onto colour names; any other value, 0 included, gives an empty string.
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

        public void Stop()
        {
            _inExc = false;
        }

        #region 触发事件
        public event CheckProgressChanged CheckProgressChanged;
        public event UpdateFinished UpdateFinished;

        private delegate void FireProgressChangedDel();
        private void FireProgressChanged()
        {
            // With _totalCount 5 and _curIndex 2 the message reads "共 5 条订单,已修改 2 条，剩余 3条!".
            if (CheckProgressChanged != null)
            {
                CheckProgressChanged(_curIndex, "共 " + _totalCount + " 条订单,已修改 " + _curIndex + " 条，剩余 " + (_totalCount - _curIndex) + "条!");
            }
            if (_curIndex >= _totalCount)
            {
                FireUpdateFinishedSafe();
            }
        }
        private void FireProgressChangedSafe()
        {
            // Marshals the call through ToolServer.InvokeLabel when InvokeRequired is true;
            // otherwise the handler runs directly on the calling thread.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireProgressChangedDel callback = new FireProgressChangedDel(FireProgressChanged);
                ToolServer.InvokeLabel.Invoke(callback);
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
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireUpdateFinishedDel callback = new FireUpdateFinishedDel(FireUpdateFinished);
                ToolServer.InvokeLabel.Invoke(callback);
            }
            else
            {
                FireUpdateFinished();
            }
        }
        #endregion
    }
}
