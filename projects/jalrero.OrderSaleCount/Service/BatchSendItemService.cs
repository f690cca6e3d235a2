/*
 * Sends shipments for a list of orders on a background thread and reports progress, then a
 * per-order result list, through events raised on the thread that owns ToolServer.InvokeLabel.
 * SendItem resets the shared counters and starts Send. Send handles each order in turn: it
 * resolves the shop, passes the order to IxvonexApiService.DealItem, and on an empty reply saves
 * the order as state 2 through the dao. After each order it calls FireProgressChangedSafe, and
 * SendProgressChanged raises SendItemFinished once every order has been processed. Stop ends the
 * loop before the next order. The other public methods pass calls straight to the dao or
 * ToolServer.
 */
using Renrafen.DataUtil;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.IService;
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using System.Drawing;
using System.Threading;
using Renrafen.CommonUtil;

namespace jalrero.OrderSaleCount.Service
{
    /// <summary>
    /// Runs one batch at a time: the counters and the stop flag are shared fields, so starting a
    /// second batch resets the first one's progress. listSendState is renewed for each batch, so a
    /// batch reports only its own results.
    /// </summary>
    public class BatchSendItemService : IBatchSendItemService, Renrafen.ToolBox.Common.IServiceBase
    {
        /// <summary>
        /// Counts every processed order, successful or failed. The progress message shows
        /// totalCount minus this value as the number remaining, and reaching totalCount raises the
        /// finished event.
        /// </summary>
        private int _curIndex=0;//当前发货到第几个
        /// <summary>
        /// SendItem sets this to true and only Stop sets it to false. Send checks it before each
        /// order.
        /// </summary>
        private bool _inExc = false;//是否正在发货
        private int _totalCount = 0;//总共多少个
        private int _successCount = 0;//成功发货多少
        private int _failCount = 0;//失败多少
        private IBatchSendItemDao _dao;
        private IBatchEditPrintInfoDao _editPrintInfoDao;
        private IOrderListService _orderListService;
        public event SendItemProgressChanged SendItemProgressChanged;
        public event SendItemFinished SendItemFinished;
        /// <summary>
        /// Send looks here first and only asks ToolServer.ShopData when the shop id is not a key.
        /// </summary>
        private Dictionary<int, Sys_shop> dicIdAndShop = new Dictionary<int, Sys_shop>();
        private Dictionary<int, Image> dicSysIdAndImageUrl = new Dictionary<int, Image>();
        private List<SendItemStateEntity> listSendState = new List<SendItemStateEntity>();
        /// <summary>
        /// 批量发货
        /// </summary>
        /// <param name="dao"></param>
        public BatchSendItemService(IBatchSendItemDao dao,IBatchEditPrintInfoDao editPrintInfoDao,IOrderListService orderListService)
        {
            _dao = dao;
            _editPrintInfoDao = editPrintInfoDao;
            _orderListService = orderListService;
        }
        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="listOrderId"></param>
        /// <returns></returns>
        public IList<Bill_order> GetNeedSendItemOrderList(IList<int> listOrderId)
        {
            // A null or empty id list returns null, not an empty list, and the dao is not called,
            // so callers must handle null.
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
            // listOrder must not be null, because its Count is read on the caller's thread before
            // the worker starts. The counters and result list are reset before the thread starts,
            // so nothing from an earlier batch appears in this one.
            _totalCount = 0;
            _successCount = 0;
            _curIndex =0;
            _failCount = 0;
            listSendState = new List<SendItemStateEntity>();
            _totalCount = listOrder.Count;
            _inExc = true;
            // The thread is a background thread, so it does not keep the process alive. The list
            // is passed as the thread argument and cast back in Send.
            Thread t = new Thread(Send);
            t.IsBackground = true;
            t.Start(listOrder);
        }

        /// <summary>
        /// 发货
        /// </summary>
        /// <param name="billOrder"></param>
        private void Send(object billOrder)
        {
            IList<Bill_order> listOrder = billOrder as IList<Bill_order>;
            // An empty list returns without raising any progress or finished event, so
            // SendItemFinished is never called for it.
            if (listOrder == null || listOrder.Count < 1)
                return;
            Sys_shop shop = null;
            SendItemStateEntity sendSuccessJudge = null;
            foreach (Bill_order order in listOrder)
            {
                // Stop takes effect only between orders, so the order already being sent finishes
                // first. SendItemFinished is then raised with the results recorded so far.
                if (!_inExc)
                {
                    FireUpdateFinishedSafe(this.listSendState);//退出后依然要触发一次事件
                    return;
                }
                sendSuccessJudge = new SendItemStateEntity();
                sendSuccessJudge.orderId = order.Id;
                sendSuccessJudge.Success = true;
                if (dicIdAndShop.ContainsKey(order.Shopid))
                {
                    shop = dicIdAndShop[order.Shopid];
                }
                else
                {
                    shop = ToolServer.ShopData.GetShopById(order.Shopid);
                }
                // A shop that cannot be resolved fails only that order, and the loop moves on to
                // the next one.
                if (shop == null)
                {
                    Log.WriteLog("获取用户失败(shopId=" + order.Shopid + ")");
                    _failCount++;
                    _curIndex++;
                    sendSuccessJudge.Success=false;
                    sendSuccessJudge.Errors = "获取网店数据失败";
                    listSendState.Add(sendSuccessJudge);
                    FireProgressChangedSafe();
                    continue;
                }
                else
                {
                    string info = string.Empty;
                    try
                    {
                        info = new IxvonexApiService(_orderListService).DealItem(shop, order);
                            // DealItem signals failure by returning non-empty text, which becomes
                            // the order's Errors. An empty result means success.
                            if (info.Length > 0)
                            {
                                sendSuccessJudge.Success = false;
                            }
                            else
                            {
                                // Only successful orders are written back: state 2, with the
                                // modify and delivery times set to now, saved through UpdateOrder.
                                order.State = 2;
                                order.Modifytime = DateTime.Now;
                                order.Deliverytime = DateTime.Now;
                                _dao.UpdateOrder(order);
                            }
                    }
                    catch (Exception ex)
                    {
                        // An exception from DealItem or UpdateOrder fails only this order and
                        // records the exception message as its error. The batch continues.
                        Log.WriteLog("发货异常(orderId=" + order.Id + ")：" + ex.Message);
                        sendSuccessJudge.Success = false;
                        info = ex.Message;
                    }
                        // On success info is still string.Empty, so successful entries carry empty
                        // Errors.
                        sendSuccessJudge.Errors = info;
                        if (sendSuccessJudge.Success)
                        {
                            _successCount++;
                        }
                        else
                        {
                            _failCount++;
                        }
                        _curIndex++;
                        listSendState.Add(sendSuccessJudge);
                        // Example with 3 orders: after one success and one failure the message
                        // reads 共 3 条订单待发货,成功发货1条,失败1条，剩余 1条!. After the third order _curIndex is
                        // 3, so SendProgressChanged also raises SendItemFinished.
                        FireProgressChangedSafe();
                }
            }
        }

        /// <summary>
        /// Only clears the flag and does not wait for the worker. The flag stays false until the
        /// next SendItem.
        /// </summary>
        public void Stop()
        {
            _inExc = false;
        }
        /// <summary>
        /// 发送进度变化
        /// </summary>
        private void SendProgressChanged()
        {
            if (SendItemProgressChanged != null)
            {
                SendItemProgressChanged(this._curIndex, "共 " + this._totalCount + " 条订单待发货,成功发货" + _successCount
                    + "条,失败" + this._failCount + "条，剩余 " + (this._totalCount - this._curIndex) + "条!");
            }
            // A full run raises the finished event here exactly once. A stopped run raises it from
            // Send instead.
            if (_curIndex >= _totalCount)
            {
                FireUpdateFinishedSafe(this.listSendState);
            }
        }
        private delegate void SendItemProgressChangedDel();
        /// <summary>
        /// 引发进度变化改变的事件（安全）
        /// </summary>
        private void FireProgressChangedSafe()
        {
            // Invoke runs the handler on the label's thread and blocks the worker until the
            // handler returns, so progress handlers run one at a time, in order.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                SendItemProgressChangedDel del = new SendItemProgressChangedDel(SendProgressChanged);
                ToolServer.InvokeLabel.Invoke(del, null);
            }
            else
            {
                SendProgressChanged();
            }
        }
        private delegate void SendItemFinishedDel(List<SendItemStateEntity> listSendState);
        /// <summary>
        /// 引发更新完成事件（安全）
        /// </summary>
        private void FireUpdateFinishedSafe(List<SendItemStateEntity> listSendState)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                SendItemFinishedDel del = new SendItemFinishedDel(SendFinished);
                ToolServer.InvokeLabel.Invoke(del, listSendState);
            }
            else
            {
                SendFinished(listSendState);
            }
        }
        /// <summary>
        /// 更新这些订单已发货
        /// </summary>
        private void SendFinished(List<SendItemStateEntity> listSendState)
        {
            if (SendItemFinished != null)
            {
                SendItemFinished(listSendState);
            }
        }
        /// <summary>
        /// 获取当前平台的下载图片
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public Image GetSysImage(int sysId)
        {
            return ToolServer.GetSysImg(sysId);
        }
        /// <summary>
        /// 获取shop信息根据shopid
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Sys_shop GetShopById(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }

        /// <summary>
        /// Only the five listed OrderStateEnum values map to display text. Any other number returns
        /// an empty string.
        /// </summary>
        public string GetOrderState(int state)
        {
            if (state == (int)OrderStateEnum.Cancellation)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.Cancellation);
            }
            else if (state == (int)OrderStateEnum.SalesArchives)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.SalesArchives);
            }
            else if (state == (int)OrderStateEnum.Sent)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.Sent);
            }
            else if (state == (int)OrderStateEnum.shipping)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.shipping);
            }
            else if (state == (int)OrderStateEnum.ToBeSent)
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.ToBeSent);
            }
            return "";
        }
        /// <summary>
        /// 根据物流单号获取订单
        /// </summary>
        /// <param name="logisticNo"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return _dao.GetOrderByLogisticNo(logisticNo);
        }
    }
}
