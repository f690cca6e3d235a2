/*
 * Loads orders and ships them through the order platform. SendItem resets the counters and starts
 * one background thread. For each order, that thread resolves the shop and picks a delivery
 * request from the order's logistics type and the shop's company mapping. It calls DeliverOrder
 * and, on success, marks the order sent and saves it. Per-order outcomes collect in listSendState.
 * Progress and finish events are marshalled through ToolServer.InvokeLabel; finish fires when
 * every order is counted, or when Stop is seen.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using jalrero.Common;
using jalrero.SelveFenOrderPrint.Common;
using jalrero.SelveFenOrderPrint.DbEntity;
using jalrero.SelveFenOrderPrint.IDao;
using jalrero.SelveFenOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using PelleVio.Domain;
using PelleVio.Request.Order;
using PelleVio.Response.Order;
using System.Windows.Forms;

namespace jalrero.SelveFenOrderPrint.Service
{
    public class BatchSendItemService : IBatchSendItemService, Renrafen.ToolBox.Common.IServiceBase
    {
        /// <summary>
        /// Progress counters, reset at the start of each SendItem and shown in the progress
        /// message. _curIndex counts every order handled, successful or not.
        /// </summary>
        private int _totalCount;
        private int _curIndex;
        /// <summary>
        /// Run flag: set by SendItem, cleared by Stop, and checked before each order.
        /// </summary>
        private bool _inExc;
        private int _successCount;
        private int _failCount;
 
        private readonly IBatchSendItemDao _dao;
        private readonly IBatchEditPrintInfoDao _editPrintInfoDao;

        public BatchSendItemService(IBatchSendItemDao dao, IBatchEditPrintInfoDao editPrintInfoDao)
        {
            _dao = dao;
            _editPrintInfoDao = editPrintInfoDao;
        }
        /// <summary>
        /// Shop cache consulted before asking ToolServer.ShopData.
        /// </summary>
        private Dictionary<int, Sys_shop> dicIdAndShop = new Dictionary<int, Sys_shop>(); 
        private Dictionary<int, System.Drawing.Image> dicSysIdAndImageUrl = new Dictionary<int, System.Drawing.Image>();
        /// <summary>
        /// Replaced at each SendItem, so the finish handler receives only this run's results.
        /// </summary>
        private List<SendItemStateEntity> listSendState = new List<SendItemStateEntity>();

        public IList<Bill_order> GetNeedSendItemOrderList(IList<int> listOrderId)
        {
            // A null or empty Id list returns null instead of querying.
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
        
        /// <summary>
        /// listOrder must not be null, because its Count is read before the thread starts.
        /// </summary>
        public void SendItem(IList<Bill_order> listOrder)
        {
            _totalCount = 0;
            _successCount = 0;
            _curIndex = 0;
            _failCount = 0;
            listSendState = new List<SendItemStateEntity>();
            // Set before the thread starts, so the completion check compares against this run's
            // size.
            _totalCount = listOrder.Count;
            _inExc = true;
            Thread _thread = new Thread(new ParameterizedThreadStart(Send));
            _thread.IsBackground = true;
            _thread.Start(listOrder);
        }

        private void Send(object obj)
        {
            var listOrder = obj as IList<Bill_order>;

            if (listOrder == null)
            {
                return;
            }
            // An empty list makes the thread return without raising either event.
            if (listOrder == null || listOrder.Count < 1)
            {
                return;
            }


            Sys_shop shop = null;
            SendItemStateEntity sItemSta = null;
            foreach (Bill_order order in listOrder)
            {
                // When stopped, the finish event fires with the results gathered so far, and the
                // remaining orders are not attempted.
                if (!_inExc)
                {
                    FireUpdateFinishedSafe(listSendState);
                    return;
                }
                sItemSta = new SendItemStateEntity();
                sItemSta.orderId = order.Id;
                sItemSta.Success = true;
                
               
                if (dicIdAndShop.ContainsKey(order.Shopid))
                {
                    shop = dicIdAndShop[order.Shopid];
                }
                else
                {
                    shop = ToolServer.ShopData.GetShopById(order.Shopid);
                }
                // A missing shop counts as a failure with a fixed error text. The loop then moves
                // on without attempting delivery.
                if (shop == null)
                {
                    Log.WriteLog("获取用户失败(shopId=" + order.Shopid + ")");
                    _failCount++;
                    _curIndex++;
                    sItemSta.Success = false;
                    sItemSta.Errors = "获取网店数据失败";
                    listSendState.Add(sItemSta);
                    FireProgressChangedSafe();
                    continue;
                }
                // The shop's platform mapping for the order's logistics company. A null result
                // sends the order down the SelfSend path.
                Sys_sysShipCompany sysShipCompany = ToolServer.BaseData.ConvertShipCompanyBySysId(order.Logisticscompanyid, shop.Sysid);

                string msg = "";
                try
                {
                    // No-express orders skip any waybill. Otherwise an unmapped company goes out
                    // as a custom carrier, and a mapped one uses the mapped code.
                    if (order.Logisticstype == (int)ShipCompanyTypeEnum.NoExpress)
                    {
                        msg = NoExpressSend(shop, order);
                    }
                    else
                    {
                        if (sysShipCompany == null)
                        {
                            msg = SelfSend(shop, order);
                        }
                        else
                        {
                            msg = ExpressSend(shop, order, sysShipCompany.Value);
                        }
                    }
                    // An empty message means the platform accepted the delivery. Only then is the
                    // order marked SendOut and saved. A save failure lands in the catch below and
                    // counts as a failure.
                    if (string.IsNullOrEmpty(msg))
                    {
                        order.State = (int)OrderStateEnum.SendOut;
                        order.Modifytime = DateTime.Now;
                        order.Deliverytime = DateTime.Now;
                        _dao.UpdateOrder(order);
                    }
                    else
                    {
                        sItemSta.Success = false;
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog("发货异常(orderId=" + order.Id + ")：" + ex.Message);
                    sItemSta.Success = false;
                    msg = ex.Message;
                }

                // Errors is empty for a successful order and holds the platform or exception
                // message otherwise.
                sItemSta.Errors = msg;
                if (sItemSta.Success)
                {
                    _successCount++;
                }
                else
                {
                    _failCount++;
                }
                // Counted for every attempted order. SendProgressChanged raises the finish event
                // once this reaches _totalCount.
                _curIndex++;
                
                listSendState.Add(sItemSta);
                FireProgressChangedSafe();
            }
            
        }

        /// <summary>
        /// Sends the waybill number as type Other, with the company's name as the custom carrier.
        /// If the company is not found, ExpressCustom stays unset.
        /// </summary>
        private string SelfSend(Sys_shop shop, Bill_order order)
        {
            VOrderDeliverRequest request = new VOrderDeliverRequest();
            Sys_shipCompany company = ToolServer.BaseData.GetShipCompanyById(order.Logisticscompanyid);
            request.ExpressNo = order.Logisticsno;
            request.ExpressType = ExpressEnum.Other;
            request.OrderId = DataConvert.ToLong(order.Ordercode);
            if (company != null)
            {
                request.ExpressCustom = company.Name;
            }
            VOrderDeliverResponse response = new VOrderDeliverResponse();
            response = (VOrderDeliverResponse)ToolServer.SelveFen.Order.DeliverOrder(request, order.Shopid);
            // The cast result replaces the placeholder response, so a null result throws here and
            // is caught in Send as a failure.
            if (response.IsError)
            {
                return response.status.ErrMsg;
            }
            return string.Empty;
        }
        /// <summary>
        /// Delivers with the no-express type and the order code only; no waybill number is sent.
        /// </summary>
        private string NoExpressSend(Sys_shop shop, Bill_order order)
        {
            VOrderDeliverRequest request = new VOrderDeliverRequest();
            request.ExpressType = ExpressEnum.Other_NoExpress;
            request.OrderId = DataConvert.ToLong(order.Ordercode);

            VOrderDeliverResponse response = new VOrderDeliverResponse();
            response = (VOrderDeliverResponse)ToolServer.SelveFen.Order.DeliverOrder(request, order.Shopid);
            if (response.IsError)
            {
                return response.status.ErrMsg;
            }
            return string.Empty;
        }
        /// <summary>
        /// type is the mapped company value, converted by GetExpress. The waybill number is sent
        /// with it.
        /// </summary>
        private string ExpressSend(Sys_shop shop, Bill_order order, string type)
        {
            VOrderDeliverRequest request = new VOrderDeliverRequest();
            request.ExpressNo = order.Logisticsno;
            request.ExpressType = GetExpress(type);
            request.OrderId =  DataConvert.ToLong(order.Ordercode);
            VOrderDeliverResponse response = new VOrderDeliverResponse();
            response = (VOrderDeliverResponse)ToolServer.SelveFen.Order.DeliverOrder(request, order.Shopid);
            if (response.IsError)
            {
                return response.status.ErrMsg;
            }
            return string.Empty;
        }
        /// <summary>
        /// Converts the string with DataConvert.ToInt and maps the listed codes. 999 gives
        /// Other_NoExpress, and every unlisted code gives Other. Example: "4" gives Shunfeng, and
        /// "10" gives Other.
        /// </summary>
        private ExpressEnum GetExpress(string value)
        {
            switch (DataConvert.ToInt(value))
            {
                case 1:
                    return ExpressEnum.Yunda;
                case 2:
                    return ExpressEnum.Zhongtong;
                case 3:
                    return ExpressEnum.Yuantong;
                case 4:
                    return ExpressEnum.Shunfeng;
                case 5:
                    return ExpressEnum.Shentong;
                case 6:
                    return ExpressEnum.Huitong;
                case 7:
                    return ExpressEnum.ems;
                case 8:
                    return ExpressEnum.Tiantian;
                case 9:
                    return ExpressEnum.Quanfeng;
                case 20:
                    return ExpressEnum.Zhaijisong;
                case 21:
                    return ExpressEnum.Leimingda;
                case 22:
                    return ExpressEnum.Cce;
                case 23:
                    return ExpressEnum.Debang;
                case 24:
                    return ExpressEnum.Guotongkuaidi;
                case 25:
                    return ExpressEnum.Huoban;
                case 38248:
                    return ExpressEnum.Jiayunmei;
                case 42975:
                    return ExpressEnum.Xinfengwu;
                case 103032:
                    return ExpressEnum.Syjt;
                case 999:
                    return ExpressEnum.Other_NoExpress;
                default:
                    return ExpressEnum.Other;
            }
        }
        /// <summary>
        /// Sends an outstorage request with the mapped logistics Id and the waybill number. It
        /// returns the fixed message when no mapping exists, and otherwise an empty string without
        /// checking the response.
        /// </summary>
        private string SopOrderOutstorage(Sys_shop shop, Bill_order order)
        {
            Sys_sysShipCompany _sysShipCompany = ToolServer.BaseData.ConvertShipCompanyBySysId(order.Logisticscompanyid, shop.Sysid);
            if (_sysShipCompany == null)
            {
                return "系统对应的京东平台物流公司不存在";
            }
            var request = new BeltaRel.Request.Order.OrderSopOutstorageRequest();
            request.LogisticsId = _sysShipCompany.Value;
            request.OrderId = order.Ordercode;
            request.Waybill = order.Logisticsno;
            ToolServer.JD.Order.OrderSopOutstorage(request, shop.Id);
            return string.Empty;
        }

        /// <summary>
        /// Same as SopOrderOutstorage, but it also sends the package count as a string.
        /// </summary>
        private string LBPOrderOutstorage(Sys_shop shop, Bill_order order)
        {
            Sys_sysShipCompany _sysShipCompany = ToolServer.BaseData.ConvertShipCompanyBySysId(order.Logisticscompanyid, shop.Sysid);
            if (_sysShipCompany == null)
            {
                return "系统对应的京东平台物流公司不存在";
            }
            var request = new BeltaRel.Request.Order.OrderLbpOutstorageRequest();
            request.LogisticsId = _sysShipCompany.Value;
            request.OrderId = order.Ordercode;
            request.Waybill = order.Logisticsno;
            request.PackageNum = order.PackageNum.ToString();
            ToolServer.JD.Order.OrderLbpOutstorage(request, shop.Id);
            return string.Empty;
        }

        /// <summary>
        /// Same as LBPOrderOutstorage, but with its own request type and call.
        /// </summary>
        private string SOPLOrderOutstorage(Sys_shop shop, Bill_order order)
        {
            Sys_sysShipCompany _sysShipCompany = ToolServer.BaseData.ConvertShipCompanyBySysId(order.Logisticscompanyid, shop.Sysid);
            if (_sysShipCompany == null)
            {
                return "系统对应的京东平台物流公司不存在";
            }
            var request = new BeltaRel.Request.Order.OrderSoplOutstorageRequest();
            request.LogisticsId = _sysShipCompany.Value;
            request.OrderId = order.Ordercode;
            request.Waybill = order.Logisticsno;
            request.PackageNum = order.PackageNum.ToString();
            ToolServer.JD.Order.OrderSoplOutstorage(request, shop.Id);
            return string.Empty;
        }

        public void Stop()
        {
            // Takes effect at the next order the worker reaches. Send then raises the finish event
            // with the results so far.
            _inExc = false;
        }
        public event SendItemProgressChanged SendItemProgressChanged;
        public event SendItemFinished SendItemFinished;

        #region 线程安全事件回调
        private delegate void SendItemProgressChangedDel();
        private delegate void SendItemFinishedDel(List<SendItemStateEntity> listSendState);

        private void SendProgressChanged()
        {
            if (SendItemProgressChanged != null)
            {
                // Example: with 10 orders, 6 sent and 1 failed, it reports 3 remaining, because
                // _curIndex is 7.
                SendItemProgressChanged(_curIndex, "共 " + _totalCount + " 条订单待发货," + "成功发货"+_successCount+"条,失败"+_failCount+"条，剩余 " + (_totalCount - _curIndex) + "条!");
            }
            if (_curIndex >= _totalCount)
            {
                FireUpdateFinishedSafe(listSendState);
            }
        }
        private void FireProgressChangedSafe()
        {
            // Invoke blocks the worker until the handler finishes on the UI thread.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                SendItemProgressChangedDel d = SendProgressChanged;
                ToolServer.InvokeLabel.Invoke(d);
            }
            else
            {
                SendProgressChanged();
            }
        }
        private void FireUpdateFinishedSafe(List<SendItemStateEntity> listSendState)
        {
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                SendItemFinishedDel d = SendFinished;
                // The result list is passed as the single delegate argument.
                ToolServer.InvokeLabel.Invoke(d, new object[] { listSendState });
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
        public System.Drawing.Image GetSysImage(int sysId)
        {
            return ToolServer.GetSysImg(sysId);
        }
        public Sys_shop GetShopById(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }
        /// <summary>
        /// Only five states map to display text; any other state, such as SendOut, returns an empty
        /// string.
        /// </summary>
        public string GetOrderState(int state)
        {
            if (state == (int)OrderStateEnum.屏蔽)
            {
                return OrderStateGetter.GetOrderStateByEnum(OrderStateEnum.屏蔽);
            }
            else if (state == (int)OrderStateEnum.未打印)
            {
                return OrderStateGetter.GetOrderStateByEnum(OrderStateEnum.未打印);
            }
            else if (state == (int)OrderStateEnum.未发货拦截)
            {
                return OrderStateGetter.GetOrderStateByEnum(OrderStateEnum.未发货拦截);
            }
            else if (state == (int)OrderStateEnum.未发货未拦截)
            {
                return OrderStateGetter.GetOrderStateByEnum(OrderStateEnum.未发货未拦截);
            }
            else if (state == (int)OrderStateEnum.已打印)
            {
                return OrderStateGetter.GetOrderStateByEnum(OrderStateEnum.已打印);
            }
            return "";
        }

        /// <summary>
        /// Direct DAO lookup by waybill number; exceptions are not caught.
        /// </summary>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo) { return this._dao.GetOrderByLogisticNo(logisticNo); }
    }
}
