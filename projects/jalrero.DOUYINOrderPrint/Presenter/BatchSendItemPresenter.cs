// BatchSendItemPresenter: the ship (发货) dialog's presenter that OrderListPresenter opens: the orders with their courier and waybill number are
// saved, sent to the platform by BatchSendItemService, and its progress and per-order results shown; then the ship reminder SMS.
// No part of this tool holds it; written after the Douyin drop-shipping tool's copy (part 205), with only the members this tool's callers use
// (that copy's template, print-info, export and Qimen members stay with it).
using System.Collections.Generic;
using System.Windows.Forms;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.SmsTmp.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IPresenter;
using jalrero.DOUYINOrderPrint.IService;
using jalrero.DOUYINOrderPrint.View;

namespace jalrero.DOUYINOrderPrint.Presenter
{
    public class BatchSendItemPresenter : IBatchSendItemPresenter
    {
        private readonly IBatchSendItemService _batchSendItemService;
        private readonly ISmsSendMessageService _smsSendMessageService;
        private BatchSendItemView _batchSendItemView;

        public BatchSendItemPresenter(IBatchSendItemService batchSendItemService, ISmsSendMessageService smsSendMessageService)
        {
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
            _batchSendItemService.SendItem(listOrder);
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
        /// 扫描运单号发货：按运单号找到订单，逐个发货
        /// </summary>
        public DialogResult StartScanCodeView()
        {
            string logisticNo = ScanCodeView.Ask();
            if (string.IsNullOrEmpty(logisticNo))
            {
                return DialogResult.Cancel;
            }
            IList<Bill_order> orders = _batchSendItemService.GetOrderByLogisticNo(logisticNo);
            if (orders == null || orders.Count == 0)
            {
                MessageBox.Show("没有找到运单号为" + logisticNo + "的订单", "提示");
                return DialogResult.Cancel;
            }
            List<string> results = new List<string>();
            foreach (Bill_order order in orders)
            {
                string error = _batchSendItemService.ScanCodeSendItem(order);
                results.Add(order.Ordercode + "：" + (string.IsNullOrEmpty(error) ? "发货成功" : error));
            }
            MessageBox.Show(string.Join("\r\n", results.ToArray()), "扫描发货");
            return DialogResult.OK;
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
