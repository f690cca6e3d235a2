/*
 * Ships a batch of orders on one background thread: for each order the shop is looked up,
 * CCJApiService.DealItem is called, and when it returns an empty error the order is marked state 2
 * with Taobao time and saved through the DAO. Per-order results collect in listSendState next to
 * success, fail and processed counters, and every step raises SendItemProgressChanged on the UI
 * thread through ToolServer.InvokeLabel. SendItemFinished receives the state list once the
 * processed count reaches the total, or before the next order after Stop has cleared _inExc. The
 * other members pass straight through to the DAO or ToolServer, plus a mapping from state number
 * to text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using jalrero.CCJOrderPrint.DbEntity;
using jalrero.CCJOrderPrint.IDao;
using jalrero.CCJOrderPrint.IService;

namespace jalrero.CCJOrderPrint.Service
{
    public class BatchSendItemService : IBatchSendItemService, IServiceBase
    {
        /// <summary>
        /// Orders handled so far, successful or not; SendProgressChanged compares it with
        /// _totalCount to detect the end of the batch.
        /// </summary>
        private int _curIndex;
        private Dictionary<int, Sys_shop> dicIdAndShop = new Dictionary<int, Sys_shop>();
        private Dictionary<int, Image> dicSysIdAndImageUrl = new Dictionary<int, Image>();
        /// <summary>
        /// Read before each order; Stop clears it so the worker ends early and reports the partial
        /// state list.
        /// </summary>
        private bool _inExc;
        private delegate void SendItemFinishedDel(List<SendItemStateEntity> listSendState);
        private delegate void SendItemProgressChangedDel();

        /// <summary>
        /// Set from the input count; the remaining figure in the progress text is _totalCount minus
        /// _curIndex.
        /// </summary>
        private int _totalCount;
        private int _successCount;
        private int _failCount;
        private IBatchSendItemDao _dao;
        private IBatchEditPrintInfoDao _editPrintInfoDao;
        private IOrderListService _orderListService;
        private IChooseDiffPeopleService _chooseDiffPeopleService;

        /// <summary>
        /// 处理发货列表状态
        /// </summary>
        private List<SendItemStateEntity> listSendState = new List<SendItemStateEntity>();
        #region 构造函数
        public BatchSendItemService(IBatchSendItemDao dao, IBatchEditPrintInfoDao editPrintInfoDao, IOrderListService orderListService, IChooseDiffPeopleService chooseDiffPeopleService)
        {
            this._dao = dao;
            this._editPrintInfoDao = editPrintInfoDao;
            this._orderListService = orderListService;
            this._chooseDiffPeopleService = chooseDiffPeopleService;
        }
        #endregion
        #region 获得订单
        public IList<Bill_order> GetNeedSendItemOrderList(IList<int> listOrderId)
        {
            // Returns null, not an empty list, for null or empty ids, so callers must check for
            // null.
            if (listOrderId == null || listOrderId.Count == 0)
            {
                return null;
            }
            IList<Bill_order> listBillOrder = this._dao.GetBillOrder(listOrderId);
            return listBillOrder;
        }
        #endregion

        #region 更新订单
        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            this._dao.UpdateBillOrder(billOrders);
        }
        #endregion

        #region 发货
        /// <summary>
        /// 发货
        /// </summary>
        /// <param name="listOrder">
        /// 要发货的订单
        /// </param>
        public void SendItem(IList<Bill_order> listOrder)
        {
            // Counters and the state list are reset before the worker starts so the events report
            // only this batch.
            _totalCount = 0;
            _successCount = 0;
            _curIndex = 0;
            _failCount = 0;
            listSendState = new List<SendItemStateEntity>();

            // A null listOrder throws here when Count is read, before any thread is started.
            this._totalCount = listOrder.Count;
            this._inExc = true;
            // A single background thread works through the whole list in order while SendItem
            // returns to the caller at once.
            Thread thread = new Thread(Send)
            {
                IsBackground = true
            };
            thread.Start(listOrder);
        }

        private void Send(object billOrder)
        {
            IList<Bill_order> billorder = billOrder as IList<Bill_order>;
            // An empty list returns without raising SendItemFinished.
            if (billorder == null || billorder.Count < 1)
            {
                return;
            }
            Sys_shop shop = null;
            SendItemStateEntity sendEntity = null;
            foreach (Bill_order order in billorder)
            {
                // Stop takes effect between orders: the partial listSendState is reported as
                // finished and the loop ends.
                if (!this._inExc)
                {
                    this.FireUpdateFinishedSafe(listSendState);
                    return;
                }
                sendEntity = new SendItemStateEntity();
                sendEntity.orderId = order.Id;
                sendEntity.Success = true;
                if (dicIdAndShop.ContainsKey(order.Shopid))
                {
                    shop = dicIdAndShop[order.Shopid];
                }
                else
                {
                    shop = ToolServer.ShopData.GetShopById(order.Shopid);
                }
                // A shop that cannot be found counts as a failure with a fixed error text, and the
                // loop goes on to the next order.
                if (shop == null)
                {
                    Log.WriteLog("获取用户失败(shopId=" + order.Shopid + ")");
                    _failCount++;
                    _curIndex++;
                    sendEntity.Success = false;
                    sendEntity.Errors = "获取网店数据失败";
                    listSendState.Add(sendEntity);
                    this.FireProgressChangedSafe();
                }
                else
                {
                    string error = string.Empty;

                    try
                    {
                        // A new API service object is created for every order, built with the
                        // order-list service.
                        CCJApiService api = new CCJApiService(_orderListService);
                        error = api.DealItem(shop, order);
                        // DealItem signals failure by returning a non-empty message; only an empty
                        // one lets the order be marked as shipped.
                        if (error.Length > 0)
                        {
                            sendEntity.Success = false;
                        }
                        else
                        {
                            //订单标记为已发货 
                            order.State = 2;
                            // Modify and delivery times both take the current Taobao time before
                            // the order is saved.
                            order.Modifytime = ToolServer.Taobao.TaobaoTime;
                            order.Deliverytime = ToolServer.Taobao.TaobaoTime;
                            this._dao.UpdateOrder(order);
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception from DealItem or from the save is logged and its message
                        // stored as the error, so the order counts as a failure instead of ending
                        // the loop.
                        Log.WriteLog("发货异常(orderId=" + order.Id + ")：" + ex.Message);
                        sendEntity.Success = false;
                        error = ex.Message;
                    }
                    // The stored error is empty for a successful send.
                    sendEntity.Errors = error;
                    if (sendEntity.Success)
                    {
                        _successCount++;
                    }
                    else
                    {
                        _failCount++;
                    }
                    // Processed count, state entry and progress event are updated once per order
                    // on both the success and the failure path.
                    _curIndex++;
                    listSendState.Add(sendEntity);
                    this.FireProgressChangedSafe();
                }
            }
        }
        #endregion

        #region 非阻塞方法
        /// <summary>
        /// 检查进度改变事件
        /// </summary>
        public event SendItemProgressChanged SendItemProgressChanged;

        /// <summary>
        /// 发货完成事件
        /// </summary>
        public event SendItemFinished SendItemFinished;

        #endregion 非阻塞方法

        /// <summary>
        /// 停止
        /// </summary>
        public void Stop()
        {
            // Only clears the flag; the worker sees it before its next order, so the order already
            // in progress is finished first.
            this._inExc = false;
        }

        #region 私有方法
        private void SendProgressChanged()
        {
            if (SendItemProgressChanged != null)
            {
                // With a total of 10 and 6 processed, 5 of them sent, the text reports 5 sent, 1
                // failed and 4 remaining.
                SendItemProgressChanged(_curIndex, "共 " + this._totalCount + " 条订单待发货,成功发货" + this._successCount + "条,失败" + this._failCount + "条，剩余 " + (this._totalCount - _curIndex) + "条!");
            }
            // Completion is detected here, running on the UI thread when marshalled, once the last
            // order has been counted.
            if (_curIndex >= _totalCount)
            {
                this.FireUpdateFinishedSafe(listSendState);
            }
        }

        private void FireProgressChangedSafe()
        {
            // Off the UI thread the event is raised synchronously through Invoke on the shared
            // label; otherwise it is raised directly.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                SendItemProgressChangedDel del = SendProgressChanged;
                ToolServer.InvokeLabel.Invoke(del);
            }
            else
            {
                this.SendProgressChanged();
            }
        }

        /// <summary>
        /// 发货完成，主线程刷新界面
        /// </summary>
        /// <param name="listSendState"></param>
        private void FireUpdateFinishedSafe(List<SendItemStateEntity> listSendState)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                SendItemFinishedDel del = SendFinished;
                // The state list is passed as the Invoke argument, so handlers get the list built
                // by this batch.
                ToolServer.InvokeLabel.Invoke(del, listSendState);
            }
            else
            {
                this.SendFinished(listSendState);
            }
        }
        /// <summary>
        /// 触发发货完成事件
        /// </summary>
        /// <param name="listSendState"></param>
        private void SendFinished(List<SendItemStateEntity> listSendState)
        {
            if (SendItemFinished != null)
            {
                SendItemFinished(listSendState);
            }
        }
        #endregion

        /// <summary>
        /// 获得订单图片
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public Image GetSysImage(int sysId)
        {
            // Passes straight through to ToolServer.GetSysImg.
            return ToolServer.GetSysImg(sysId);
        }

        /// <summary>
        /// 通过店铺编号获得网店对象
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Sys_shop GetShopById(int shopId)
        {
            // Looks the shop up in ToolServer.ShopData on every call, with no caching here.
            return ToolServer.ShopData.GetShopById(shopId);
        }

        /// <summary>
        /// 获取订单状态
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public string GetOrderState(int state)
        {
            string stateInfo = "";
            // Only these five enum values are mapped to text; any other state gives an empty
            // string.
            if (state == (int)OrderStateEnum.Nulus)
            {
                stateInfo = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.Nulus);
            }
            else if (state == (int)OrderStateEnum.Nothandling)
            {
                stateInfo = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.Nothandling);
            }
            else if (state == (int)OrderStateEnum.Handling)
            {
                stateInfo = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.Handling);
            }
            else if (state == (int)OrderStateEnum.Handlingend)
            {
                stateInfo = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.Handlingend);
            }
            else if (state == (int)OrderStateEnum.Audit)
            {
                stateInfo = OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.Audit);
            }
            return stateInfo;
        }

        /// <summary>
        /// 根据一个物流号查询订单列表
        /// </summary>
        /// <param name="logisticNo"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            // Delegates to the send DAO, which returns every order carrying the given logistic
            // number.
            return _dao.GetOrderByLogisticNo(logisticNo);
        }
    }
}
