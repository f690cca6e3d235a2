// BatchSendItemPresenter: this tool's copy of the Douyin tool's (projects/jalrero.DOUYINOrderPrint), which no Suning part holds; the Suning ship takes the delivery way (1 快递) the order list's 国内发 asks for.
using System.Collections.Generic;
using System.Windows.Forms;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.SmsTmp.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IPresenter;
using jalrero.SnOrderPrint.IService;
using jalrero.SnOrderPrint.View;

namespace jalrero.SnOrderPrint.Presenter
{
    public class BatchSendItemPresenter : IBatchSendItemPresenter
    {
        private readonly IBatchSendItemService _batchSendItemService;
        private readonly ISmsSendMessageService _smsSendMessageService;
        private readonly IShipTemplateService _shipTemplateService;
        private BatchSendItemView _batchSendItemView;

        public BatchSendItemPresenter(IBatchSendItemService batchSendItemService, ISmsSendMessageService smsSendMessageService, IShipTemplateService shipTemplateService)
        {
            _shipTemplateService = shipTemplateService;
            _batchSendItemService = batchSendItemService;
            _smsSendMessageService = smsSendMessageService;
            _batchSendItemService.SendItemProgressChanged += SendItemProgressChanged;
            _batchSendItemService.SendItemFinished += SendItemFinished;
        }

        private BatchSendItemView View
        {
            get
            {
                if (_batchSendItemView == null)
                {
                    _batchSendItemView = new BatchSendItemView { Presenter = this };
                }
                return _batchSendItemView;
            }
        }

        public void Start(int cannotSendCount, IList<Bill_order> orderList)
        {
            View.BindView(cannotSendCount, orderList, ToolServer.BaseData.GetShipCompanyList());
            View.ShowDialog();
        }

        /// <summary>
        /// 保存订单的快递公司和运单号，再发货
        /// </summary>
        public void SendItem(IList<Bill_order> listOrder)
        {
            _batchSendItemService.UpdateBillOrder(listOrder);
            View.InitialView("正在发货请稍候......", listOrder.Count);
            // 1: courier delivery (IxvonexApiService.DealItem), the way the order list's 国内发 ships
            _batchSendItemService.SendItem(listOrder, 1);
        }

        public void StopSend()
        {
            _batchSendItemService.Stop();
        }

        /// <summary>
        /// 运单号匹配的订单（批量发货的添加）
        /// </summary>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return _batchSendItemService.GetOrderByLogisticNo(logisticNo);
        }

        private void SendItemProgressChanged(int curValue, string progressInfo)
        {
            View.SetProgress(curValue, progressInfo);
        }

        private void SendItemFinished(List<SendItemStateEntity> listSendState)
        {
            View.RefreshOrderView(listSendState);
        }

        /// <summary>
        /// 给发货成功的订单发短信（发送成功返回空字符串，失败返回失败描述）
        /// </summary>
        public string SendSmsMessage(List<SendItemStateEntity> listSendState, IList<Bill_order> orderList, int templateType)
        {
            IList<Bill_orders> ordersList = new List<Bill_orders>();
            if (orderList != null)
            {
                foreach (Bill_order order in orderList)
                {
                    SendItemStateEntity itemState = listSendState == null ? null : listSendState.Find(p => p.orderId == order.Id);
                    if (itemState == null || itemState.Success)
                    {
                        Bill_orders orders = new Bill_orders();
                        orders.Ordercode = order.Ordercode;
                        orders.Receivermobile = order.Receivermobile;
                        orders.Buyernick = order.Buyernick;
                        orders.Logisticscompany = order.Logisticscompany;
                        orders.Logisticsno = order.Logisticsno;
                        orders.Shopid = order.Shopid;
                        orders.Deliverytime = order.Deliverytime;
                        orders.Receivername = order.Receivername;
                        ordersList.Add(orders);
                    }
                }
            }
            return ordersList.Count > 0 ? _smsSendMessageService.SendSmsMessage(ordersList, templateType) : "无发送数据";
        }

        public System.Data.DataTable GetShowShipCompnay()
        {
            return _shipTemplateService.GetShowShipCompnay();
        }

        public System.Drawing.Image GetSysImage(int sysId)
        {
            return _batchSendItemService.GetSysImage(sysId);
        }

        public Renrafen.ToolBox.DbEntity.Sys_shop GetShopById(int shopId)
        {
            return _batchSendItemService.GetShopById(shopId);
        }

        public void Dispose()
        {
            if (_batchSendItemView != null)
            {
                _batchSendItemView.Dispose();
                _batchSendItemView = null;
            }
        }
    }
}
