/*
 * Sends a batch of orders on a background thread and reports progress and the final per-order
 * results through two events. SendItem resets the counters and the state list, then starts Send.
 * Send walks the orders, resolves each order's shop and asks IxvonexApiService to deal the order;
 * on success it marks the order as waiting for buyer confirmation and saves it. After each order
 * the counters advance and a progress event is raised on the thread that owns
 * ToolServer.InvokeLabel. Once the index reaches the total, the finished event delivers the
 * collected states. Stop only clears a flag that Send checks before each order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IDao;
using jalrero.OrderSaleQuery.IService;
using Renrafen.ToolBox.Tool;
using jalrero.Tool;
using System.Drawing;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using System.Windows.Forms;


namespace jalrero.OrderSaleQuery.Service
{
    //批量处理发货处理函数
    public class BatchSendItemService : IBatchSendItemService
    {
        //当前正在发货的订单索引
        private int _curIndex;

        //是否仍在运行
        private bool _inExc;

        //要处理的订单总数
        private int _totalCount;

        //成功
        private int _successCount;

        //失败
        private int _failCount;

        private IBatchSendItemDao _dao;
        private IBatchEditPrintInfoDao _editPrintInfoDao;
        private IOrderListService _orderListService;

        //网店信息表
        private Dictionary<int, Sys_shop> dicIdAndShop = new Dictionary<int, Sys_shop>();
        //网店图片信息表
        private Dictionary<int, Image> dicSysIdAndImageUrl = new Dictionary<int, Image>();
        //订单发货状态信息表
        private List<SendItemStateEntity> listSendState = new List<SendItemStateEntity>();


        public BatchSendItemService(IBatchSendItemDao dao
                                    , IBatchEditPrintInfoDao editPrintInfoDao
                                    , IOrderListService orderListService)
        {
            _dao = dao;
            _editPrintInfoDao = editPrintInfoDao;
            _orderListService = orderListService;
        }

        /// <summary>
        /// 获取待发货的订单列表
        ///     根据订单ID列表
        /// </summary>
        /// <param name="listOrderId">订单ID列表</param>
        /// <returns>订单列表</returns>
        public IList<Bill_order> GetNeedSendItemOrderList(IList<int> listOrderId)
        {
            // Null or empty input returns null rather than an empty list, so callers must check
            // for null.
            if (listOrderId == null || listOrderId.Count == 0)
            {
                return null;
            }

            return _dao.GetBillOrder(listOrderId);
        }

        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            _dao.UpdateBillOrder(billOrders);
        }

        public void SendItem(IList<Bill_order> listOrder)
        {
            // Counters and the state list are reset before the thread starts, because
            // SendProgressChanged compares _curIndex with _totalCount to decide when the batch is
            // done.
            _totalCount = 0;
            _successCount = 0;
            _curIndex = 0;
            _failCount = 0;
            listSendState = new List<SendItemStateEntity>();
            _totalCount = listOrder.Count;
            _inExc = true;
            // The order list is handed to the thread as its object argument. Running as a
            // background thread keeps the form responsive, and the thread does not keep the
            // process alive.
            Thread threadSend = new Thread(new ParameterizedThreadStart(Send));
            threadSend.IsBackground = true;
            threadSend.Start(listOrder);
        }

        private void Send(object billOrder)
        {
            // An empty argument, or one that is not an order list, returns without raising either
            // event.
            IList<Bill_order> listOrder = billOrder as IList<Bill_order>;
            if (listOrder == null || listOrder.Count < 1)
            {
                return;
            }

            Sys_shop shop = null;
            SendItemStateEntity shopState = null;
          
            foreach (Bill_order order in listOrder)
            {
                // This flag is checked before each order, so Stop takes effect between orders. The
                // finished event then carries only the states collected so far.
                if (!this._inExc)
                {
                    FireUpdateFinishedSafe(listSendState);
                    return;
                }
                shopState = new SendItemStateEntity();
                shopState.orderId = order.Id;
                shopState.Success = true;
                // A cached shop is used when present; otherwise the shop is fetched from
                // ToolServer.ShopData.
                if (dicIdAndShop.ContainsKey(order.Shopid))
                {
                    shop = dicIdAndShop[order.Shopid];
                }
                else
                {
                    shop = ToolServer.ShopData.GetShopById(order.Shopid);
                }

                // A missing shop counts as a failure but still advances the index, so the batch
                // can still reach its total and fire the finished event.
                if (shop == null)
                {
                    Log.WriteLog("获取用户失败(shopId=" + order.Shopid + ")");
                    this._failCount++;
                    this._curIndex++;
                    shopState.Success = false;
                    shopState.Errors = "获取网店数据失败";
                    listSendState.Add(shopState);
                    FireProgressChangedSafe();
                    continue;
                }
                string errMsg = string.Empty;

                try
                {
                    IxvonexApiService service = new IxvonexApiService(this._orderListService);
                    errMsg = service.DealItem(shop, order);
                    if (errMsg.Length > 0)//如果未处理成功，直接处理下一笔订单
                    {
                        shopState.Success = false;
                    }
                    else
                    {
                        // An empty message from DealItem means success. Only then is the order
                        // moved to WAIT_BUYER_CONFIRM_GOODS, given the current time as both modify
                        // and delivery time, and saved.
                        order.State = (int)OrderStateEnum.WAIT_BUYER_CONFIRM_GOODS;
                        order.Modifytime = System.DateTime.Now;
                        order.Deliverytime = System.DateTime.Now;
                        //订单更新
                        _dao.UpdateOrder(order);
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from the API call or from the save mark the order as failed, and
                    // the exception message becomes its error text.
                    Log.WriteLog("发货异常(orderId=" + order.Id + ")：" + ex.Message);
                    shopState.Success = false;
                    errMsg = ex.Message;
                }
                // Success or failure is counted before the index moves, so successCount +
                // failCount always equals curIndex when progress is reported.
                shopState.Errors = errMsg;
                if (shopState.Success)
                {
                    this._successCount++;
                }
                else
                {
                    this._failCount++;
                }
                this._curIndex++;
                listSendState.Add(shopState);
                FireProgressChangedSafe();
            }
        }

        /// <summary>
        /// Only sets a flag that the sending thread reads; the order currently being dealt is not
        /// interrupted.
        /// </summary>
        public void Stop()
        {
            this._inExc = false;
        }

        private void SendProgressChanged()
        {
            if (SendItemProgressChanged != null)
            {
                // Example: with 3 orders and the first sent successfully, the index is 1 and the
                // text reads "共 3 条订单待发货,成功发货1条,失败0条，剩余 2条!".
                SendItemProgressChanged(this._curIndex
                                        , "共 " + this._totalCount + " 条订单待发货,成功发货" + this._successCount + "条,失败" + this._failCount + "条，剩余 "
                                   + (this._totalCount - this._curIndex) + "条!");
            }
            // The finished event fires once the last order has been counted. An empty batch never
            // gets here, because Send returns early.
            if (this._curIndex >= this._totalCount)//全部更新完毕，发送回调消息
            {
                FireUpdateFinishedSafe(listSendState);
            }
        }

        private void FireProgressChangedSafe()
        {
            // Calls from the sending thread are marshalled with a synchronous Invoke onto the
            // thread that owns InvokeLabel, so the sender waits until the handlers finish.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {

                SendItemProgressChangedDel del = new SendItemProgressChangedDel(SendProgressChanged);
                ToolServer.InvokeLabel.Invoke(del);
            }
            else
            {
                SendProgressChanged();
            }
        }

        private void FireUpdateFinishedSafe(List<SendItemStateEntity> listSendState)
        {
            // Uses the same marshalling as progress reporting, with the state list passed as the
            // single delegate argument.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                SendItemFinishedDel del = new SendItemFinishedDel(SendFinished);
                ToolServer.InvokeLabel.Invoke(del, new object[] { listSendState });
            }
            else
            {
                SendFinished(listSendState);
            }
        }

        private void SendFinished(List<SendItemStateEntity> listSendState)
        {
            if (SendItemFinished != null)
            {
                SendItemFinished(listSendState);
            }
        }

        /// <summary>
        /// Delegate types matching SendProgressChanged and SendFinished, so those methods can be
        /// passed to Control.Invoke.
        /// </summary>
        private delegate void SendItemProgressChangedDel();
        private delegate void SendItemFinishedDel(List<SendItemStateEntity> listSendState);

        //发货进度变更
        public event SendItemProgressChanged SendItemProgressChanged;

        //发货完成
        public event SendItemFinished SendItemFinished;

        public Image GetSysImage(int sysId)
        {
            return ToolServer.GetSysImg(sysId);
        }

        public Sys_shop GetShopById(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }

        /// <summary>
        /// Maps the five known order states to their display text; any other value gives an empty
        /// string.
        /// </summary>
        public string GetOrderState(int state)
        {
            if (state == (int)OrderStateEnum.WAIT_SELLER_SEND_GOODS)
                return OrderStateEnum.WAIT_SELLER_SEND_GOODS.GetGetOrderStateByEnum();
            else if (state == (int)OrderStateEnum.WAIT_BUYER_PAY)
                return OrderStateEnum.WAIT_BUYER_PAY.GetGetOrderStateByEnum();
            else if (state == (int)OrderStateEnum.WAIT_BUYER_CONFIRM_GOODS)
                return OrderStateEnum.WAIT_BUYER_CONFIRM_GOODS.GetGetOrderStateByEnum();
            else if (state == (int)OrderStateEnum.WAIT_GOODWORK_RATE)
                return OrderStateEnum.WAIT_GOODWORK_RATE.GetGetOrderStateByEnum();
            else if (state == (int)OrderStateEnum.TRADE_CLOSED)
                return OrderStateEnum.TRADE_CLOSED.GetGetOrderStateByEnum();
            else
                return "";
        }

        /// <summary>
        /// 根据轨道快递编号获取订单列表
        /// </summary>
        /// <param name="logisticNo">轨道快递编号</param>
        /// <returns>订单列表</returns>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return this._dao.GetOrderByLogisticNo(logisticNo);
        }
    }
}
