// BatchSendItemService: 批量发货 of this tool (no part of this tool holds it), written after the Vipshop tool's (projects/jalrero.VPHOrderPrint/
// Service/BatchSendItemService.cs) and the BB tool's members: on a background thread each order is shipped to Mengtui through the tool's own
// MTApiService.DealItem (courier and waybill); a shipped order becomes 已发货 with its delivery time, and each result is reported on the UI thread.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IDao;
using jalrero.MTOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.MTOrderPrint.Service
{
    public class BatchSendItemService : IBatchSendItemService, IServiceBase
    {
        private readonly IBatchSendItemDao _dao;
        private readonly IOrderListService _orderListService;
        private int _curIndex;
        private int _totalCount;
        private int _successCount;
        private int _failCount;
        private bool _inExc;
        private List<SendItemStateEntity> _listSendState = new List<SendItemStateEntity>();

        public BatchSendItemService(IBatchSendItemDao dao, IOrderListService orderListService)
        {
            _dao = dao;
            _orderListService = orderListService;
        }

        public event SendItemProgressChanged SendItemProgressChanged;
        public event SendItemFinished SendItemFinished;

        public IList<Bill_order> GetNeedSendItemOrderList(IList<int> listOrderId)
        {
            return _dao.GetBillOrder(listOrderId);
        }

        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            _dao.UpdateBillOrder(billOrders);
        }

        public void SendItem(IList<Bill_order> listOrder, bool IsExtra = false)
        {
            _curIndex = 0;
            _successCount = 0;
            _failCount = 0;
            _totalCount = listOrder.Count;
            _listSendState = new List<SendItemStateEntity>();
            _inExc = true;
            Thread th = new Thread(StartSend);
            th.IsBackground = true;
            th.Start(listOrder);
        }

        public void StartSend(object billOrders)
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
                    entity.Errors = ScanCodeSendItem(order);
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
        /// 发一单：订单须有快递公司与运单号；成功时订单记为已发货。返回失败的原因，成功为空
        /// </summary>
        public string ScanCodeSendItem(Bill_order order)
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
            string error = new MTApiService(_orderListService).DealItem(shop, order);
            if (string.IsNullOrEmpty(error))
            {
                order.State = (int)OrderStateEnum.等待确认收货;
                order.Modifytime = DateTime.Now;
                order.Deliverytime = DateTime.Now;
                _dao.UpdateOrder(order);
            }
            return error;
        }

        public void Stop()
        {
            _inExc = false;
        }

        public Image GetSysImage(int sysId)
        {
            return ToolServer.GetSysImg(sysId);
        }

        public Sys_shop GetShopById(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }

        public string GetOrderState(int state)
        {
            return OrderStateGetter.GetGetOrderStateByState(state);
        }

        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return _dao.GetOrderByLogisticNo(logisticNo);
        }

        public Bill_orderProduct GetOrderProduct(int id)
        {
            return _dao.GetOrderProduct(id);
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
