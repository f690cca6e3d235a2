/*
 * Ships a batch of orders on a background thread, one order at a time. For each order it sends the
 * logistics number and carrier to the ZZPT order-deliver API, and on success it marks the order
 * shipped in the database. SendItem resets the shared counters and result list and starts the
 * worker, Send walks the list, and SelfSend makes the API call. Each processed order adds one
 * SendItemStateEntity and raises a progress event, marshalled onto the thread that owns
 * ToolServer.InvokeLabel when needed. The finish event fires once the processed count reaches the
 * total, or when Stop has cleared the running flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.ZZPTOrderPrint.IService;
using jalrero.ZZPTOrderPrint.DbEntity;
using System.Threading;
using Renrafen.ToolBox.Tool;
using jalrero.ZZPTOrderPrint.IDao;
using System.Windows.Forms;
using System.Drawing;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;

namespace jalrero.ZZPTOrderPrint.Service
{
    public class BatchSendItemService : IBatchSendItemService, IServiceBase
    {
        #region 属性

        /// <summary>
        /// Count of orders processed so far, successes and failures alike; it drives the remaining
        /// count and the finish check.
        /// </summary>
        private int _curIndex = 0;
        /// <summary>
        /// Running flag, set by SendItem and cleared by Stop; the worker checks it before each
        /// order.
        /// </summary>
        private bool _inExc = false;
        private int _totalCount = 0;
        private int _successCount = 0;
        private int _failCount = 0;
        /// <summary>
        /// Shop lookup table that Send consults before falling back to ToolServer.ShopData.
        /// </summary>
        private Dictionary<Int32, Renrafen.ToolBox.DbEntity.Sys_shop> dicIdAndShop = new Dictionary<Int32, Renrafen.ToolBox.DbEntity.Sys_shop>();
        private Dictionary<Int32, Image> dicSysIdAndImageUrl = new Dictionary<Int32, Image>();
        /// <summary>
        /// Renewed by each SendItem call, so a batch reports only its own results.
        /// </summary>
        private List<SendItemStateEntity> listSendState = new List<SendItemStateEntity>();
        private IBatchSendItemDao _dao;
        private IBatchEditPrintInfoDao _editPrintInfoDao;

        public event SendItemProgressChanged SendItemProgressChanged;
        public event SendItemFinished SendItemFinished;
        #endregion

        #region 依赖注入构造函数
        public BatchSendItemService(IBatchSendItemDao dao, IBatchEditPrintInfoDao editPrintInfoDao)
        {
            _dao = dao;
            _editPrintInfoDao = editPrintInfoDao;
        }
        #endregion

        #region 公开方法

        public Image GetSysImage(Int32 sysId)
        {
            return ToolServer.GetSysImg(sysId);
        }

        public Sys_shop GetShopById(Int32 shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }

        /// <summary>
        /// Maps a numeric order state to its display text for the five states handled here; any
        /// other value yields an empty string.
        /// </summary>
        public string GetOrderState(int state)
        {
            if (state == (int)OrderStateEnum.已打印)//已打印
            {
                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.已打印);
            }
            else
                if (state == (int)OrderStateEnum.等待出库)//等待出库
                {
                    return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.等待出库);
                }
                else
                    if (state == (int)OrderStateEnum.已发货)//已发货
                    {
                        return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.已发货);
                    }
                    else
                        if (state == (int)OrderStateEnum.未打印)//未打印
                        {
                            return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.未打印);
                        }
                        else
                            if (state == (int)OrderStateEnum.已通知)//已通知
                            {
                                return OrderStateGetter.GetGetOrderStateByEnum(OrderStateEnum.已通知);
                            }
            return "";
        }

        /// <summary>
        /// 根据物流单号获取订单信息
        /// </summary>
        /// <param name="logisticNo">物流单号</param>
        /// <returns>List<Bill_order></returns>
        public IList<DbEntity.Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return _dao.GetOrderByLogisticNo(logisticNo);
        }
        /// <summary>
        /// Returns null rather than an empty list when no ids are given, so callers must check for
        /// null; otherwise the orders are loaded through the DAO.
        /// </summary>
        public IList<Bill_order> GetNeedSendItemOrderList(IList<int> listOrderId)
        {
            if (listOrderId == null
                || listOrderId.Count == 0)
            {
                return null;
            }
            return _dao.GetBillOrder(listOrderId);
        }

        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            _dao.UpdateBillOrder(billOrders);
        }

        private delegate void SendItemProgressChangedDel();

        private delegate void SendItemFinishedDel(List<SendItemStateEntity> listSendState);

        /// <summary>
        /// Resets the counters and result list before the thread starts, so the worker and the
        /// event handlers start from zero. It returns at once, and results arrive only through the
        /// progress and finish events; a background thread does not keep the process alive on exit.
        /// </summary>
        public void SendItem(IList<Bill_order> listOrder)
        {
            _totalCount = 0;
            _successCount = 0;
            _curIndex = 0;
            _failCount = 0;
            listSendState = new List<SendItemStateEntity>();
            _totalCount = listOrder.Count;
            _inExc = true;
            Thread thread = new Thread(Send);
            thread.IsBackground = true;
            thread.Start(listOrder);
        }

        /// <summary>
        /// Each order ends in one of three outcomes: no shop found, API or update failure, or
        /// shipped. Each outcome raises exactly one of the success or fail counters plus _curIndex,
        /// adds one result and fires progress.
        /// </summary>
        private void Send(object obj)
        {
            IList<Bill_order> listOrder = obj as IList<Bill_order>;
            if (listOrder == null)
            {
                return;
            }
            if (listOrder == null || listOrder.Count < 1)
            {
                return;
            }
            Sys_shop shop = null;
            SendItemStateEntity sendItemState = null;
            //物流公司
            Sys_sysShipCompany sysSellerCompany;
            foreach (var order in listOrder)
            {
                // Stop takes effect between orders: the current order finishes, then the finish
                // event reports the results gathered so far and the loop exits.
                if (!_inExc)
                {
                    FireUpdateFinishedSafe(listSendState);
                    return;
                }
                sendItemState = new SendItemStateEntity();
                sendItemState.orderId = order.Id;
                sendItemState.Success = true;

                if (dicIdAndShop.ContainsKey(order.Shopid))
                {
                    shop = dicIdAndShop[order.Shopid];
                }
                else
                {
                    shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(order.Shopid);
                }

                // A missing shop counts as a failure and skips the API call for this order.
                if (shop == null)
                {

                    Log.WriteLog("获取用户失败(shopId=" + order.Shopid + ")");
                    _failCount++;
                    _curIndex++;
                    sendItemState.Success = false;
                    sendItemState.Errors = "获取网店数据失败";
                    listSendState.Add(sendItemState);
                    FireProgressChangedSafe();
                    continue;
                }

                // Converts the order's logistics company id, with the fixed argument 1, into the
                // carrier whose Name and Value SelfSend puts in the request.
                sysSellerCompany = Renrafen.ToolBox.Tool.ToolServer.BaseData.ConvertShipCompanyBySysId(order.Logisticscompanyid, 1);
                string msg = string.Empty;
                
                try
                {
                    msg = SelfSend(shop, order, sysSellerCompany);//订单自发

                    // An empty message means the API accepted the shipment; any text is the
                    // failure reason, and the order is left unchanged in the database.
                    if (msg.Length > 0)
                    {
                        sendItemState.Success = false;
                    }
                    else
                    {
                        #region  更新订单表信息  bill_order
                        // Only a confirmed API success marks the order shipped and stamps its
                        // modify and delivery times; an exception from UpdateOrder lands in the
                        // catch below and counts the order as failed.
                        order.State = (int)OrderStateEnum.已发货;
                        order.Modifytime = DateTime.Now;
                        order.Deliverytime = DateTime.Now;
                        _dao.UpdateOrder(order);
                        #endregion
                    }
                }
                catch (Exception ex)
                {
                    // Any exception becomes a failure carrying the exception text, so one bad
                    // order does not end the batch.
                    Log.WriteLog("发货异常(orderId=" + order.Id + ")：" + ex.Message);
                    sendItemState.Success = false;
                    msg = ex.Message;
                }
                //添加发货成功与失败情况表
                sendItemState.Errors = msg;
                if (sendItemState.Success)
                {
                    _successCount++;
                }
                else
                {
                    _failCount++;
                }
                _curIndex++;
                listSendState.Add(sendItemState);
                FireProgressChangedSafe();
            }
        }

        /// <summary>
        /// Builds the deliver request from the order's logistics number and order code plus the
        /// carrier's name and code, then calls the API for the order's shop. It returns an empty
        /// string when the response Code is "1", the API's Msg for any other code, and a fixed
        /// failure text when there is no response.
        /// </summary>
        private string SelfSend(Sys_shop shop, Bill_order order, Sys_sysShipCompany company)
        {
            var request = new ZZPTSDK.request.OrderLogisticsShipRequest();
            request.DeliverSn = order.Logisticsno;
            request.DeliverName = company.Name;
            request.Sn = order.Ordercode;
            request.DeliverCode = company.Value;

            var shipResponse = ToolServer.ZZPT.Order.OrderDeliver(request, order.Shopid);
            if (shipResponse == null)
            {
                return "发货失败";
            }
            else if (shipResponse.Code != "1")
            {
                return shipResponse.Msg;
            }
            else
            {
                return string.Empty;
            }
        }

        public void Stop()
        {
            // Only clears the flag; an order already being sent still completes before the worker
            // stops.
            _inExc = false;
        }

        /// <summary>
        /// Builds the status text from the counters: for a total of 10 with 3 successes and 1
        /// failure, _curIndex is 4 and 6 remain. When _curIndex reaches _totalCount the finish
        /// event is raised from here, so the last order's progress call completes a normal run.
        /// </summary>
        private void SendProgressChanged()
        {
            if (SendItemProgressChanged != null)
            {
                SendItemProgressChanged(_curIndex, "共 " + _totalCount + " 条订单待发货,成功发货" + _successCount + "条,失败" + _failCount + "条，剩余 " + (_totalCount - _curIndex) + "条!");
            }
            if (_curIndex >= _totalCount)
            {
                FireUpdateFinishedSafe(listSendState);
            }
        }

        private void FireProgressChangedSafe()
        {
            // InvokeRequired tells whether the caller is off the label's thread; Invoke then runs
            // SendProgressChanged synchronously there, so the worker waits for the handlers before
            // moving to the next order.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                SendItemProgressChangedDel send = new SendItemProgressChangedDel(SendProgressChanged);
                ToolServer.InvokeLabel.Invoke(send);
            }
            else
            {
                SendProgressChanged();
            }
        }

        private void FireUpdateFinishedSafe(List<SendItemStateEntity> listSendState)
        {
            // Same marshalling for the finish event, with the result list passed as the Invoke
            // argument.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                SendItemFinishedDel send = new SendItemFinishedDel(SendFinished);
                ToolServer.InvokeLabel.Invoke(send, listSendState);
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
        #endregion
    }

}
