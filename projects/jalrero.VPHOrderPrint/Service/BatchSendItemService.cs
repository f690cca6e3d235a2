// BatchSendItemService: 批量发货 of this tool (no part of this tool holds it), written after the Kuaishou tool's (part 109): on a background
// thread each order is shipped to Vipshop with its courier and waybill (the shell's VPH order API, vipapis DvdDeliveryService.ship); a shipped
// order becomes 已发货 with its delivery time, and each order's result is reported back on the UI thread.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using jalrero.VPHOrderPrint.Common;
using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.IDao;
using jalrero.VPHOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using vipapis.delivery;

namespace jalrero.VPHOrderPrint.Service
{
    public class BatchSendItemService : IBatchSendItemService, IServiceBase
    {
        private readonly IBatchSendItemDao _dao;
        private int _curIndex;
        private int _totalCount;
        private int _successCount;
        private int _failCount;
        private bool _inExc;
        private List<SendItemStateEntity> _listSendState = new List<SendItemStateEntity>();

        public BatchSendItemService(IBatchSendItemDao dao)
        {
            _dao = dao;
        }

        public event SendItemProgressChanged SendItemProgressChanged;
        public event SendItemFinished SendItemFinished;

        public void SendItem(IList<Bill_order> listOrder)
        {
            _curIndex = 0;
            _successCount = 0;
            _failCount = 0;
            _totalCount = listOrder.Count;
            _listSendState = new List<SendItemStateEntity>();
            _inExc = true;
            Thread th = new Thread(Send);
            th.IsBackground = true;
            th.Start(listOrder);
        }

        public void Stop()
        {
            _inExc = false;
        }

        /// <summary>
        /// 运单号匹配的订单（批量发货的添加）
        /// </summary>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return _dao.GetOrderByLogisticNo(logisticNo);
        }

        private void Send(object billOrders)
        {
            foreach (Bill_order order in (IList<Bill_order>)billOrders)
            {
                if (!_inExc)
                {
                    break;
                }
                SendItemStateEntity entity = new SendItemStateEntity { orderId = order.Id };
                try
                {
                    entity.Errors = ShipOrder(order);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                    entity.Errors = ex.Message;
                }
                entity.Success = string.IsNullOrEmpty(entity.Errors);
                if (entity.Success)
                {
                    _successCount++;
                }
                else
                {
                    _failCount++;
                }
                _curIndex++;
                _listSendState.Add(entity);
                OnUi(new MethodInvoker(FireProgressChanged));
            }
            OnUi(new MethodInvoker(FireFinished));
        }

        /// <summary>
        /// 发一单：订单须有快递公司与运单号；承运商编码按唯品会的对应（外壳的物流公司对应表），没有对应时用快递公司自己的编码。
        /// 成功时订单记为已发货；返回失败的原因
        /// </summary>
        private string ShipOrder(Bill_order order)
        {
            Sys_shop shop = ToolServer.ShopData.GetShopById(order.Shopid);
            if (shop == null)
            {
                return "获取网店数据失败";
            }
            if (order.Logisticscompanyid <= 0 || string.IsNullOrEmpty(order.Logisticsno))
            {
                return "请先设置快递公司和运单号";
            }
            Sys_shipCompany company = ToolServer.BaseData.GetShipCompanyById(order.Logisticscompanyid);
            Sys_sysShipCompany vipCompany = ToolServer.BaseData.ConvertShipCompanyBySysId(order.Logisticscompanyid, SysHelper.CurrSysId);
            Ship ship = new Ship();
            ship.SetOrder_id(order.Ordercode);
            ship.SetCarrier_code(vipCompany != null ? vipCompany.Value : (company == null ? string.Empty : company.Code));
            ship.SetCarrier_name(string.IsNullOrEmpty(order.Logisticscompany) && company != null ? company.Name : order.Logisticscompany);
            ship.SetTransport_no(order.Logisticsno);
            DvdDeliveryServiceHelper.ship_args request = new DvdDeliveryServiceHelper.ship_args();
            request.SetShip_list(new List<Ship> { ship });
            ShipResult result = ToolServer.VPH.Order.Ship(request, order.Shopid);
            if (result == null)
            {
                return "发货失败，请稍后重试";
            }
            foreach (ShipFailDetail fail in result.GetFail_data() ?? new List<ShipFailDetail>())
            {
                if (fail.GetOrder_id() == order.Ordercode)
                {
                    return fail.GetError_msg();
                }
            }
            order.State = (int)OrderStateEnum.等待确认收货;
            order.Modifytime = ToolServer.Taobao.TaobaoTime;
            order.Deliverytime = ToolServer.Taobao.TaobaoTime;
            _dao.UpdateOrder(order);
            return string.Empty;
        }

        private static void OnUi(MethodInvoker action)
        {
            if (ToolServer.InvokeLabel != null && ToolServer.InvokeLabel.InvokeRequired)
            {
                ToolServer.InvokeLabel.Invoke(action);
            }
            else
            {
                action();
            }
        }

        private void FireProgressChanged()
        {
            if (SendItemProgressChanged != null)
            {
                SendItemProgressChanged(_curIndex, "共 " + _totalCount + " 条订单待发货,成功发货" + _successCount + "条,失败" + _failCount + "条，剩余 " + (_totalCount - _curIndex) + "条!");
            }
        }

        private void FireFinished()
        {
            if (SendItemFinished != null)
            {
                SendItemFinished(_listSendState);
            }
        }
    }
}
