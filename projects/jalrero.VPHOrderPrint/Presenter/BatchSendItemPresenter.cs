// BatchSendItemPresenter: the 批量发货 dialog's presenter (no part of this tool holds it), written after the Kuaishou tool's (part 222) with the
// members this tool's order list and dialog use: it lists the orders to ship, ships them through BatchSendItemService, shows each result, and
// sends the shipped orders' receivers the order module's 发货提醒 (SMS template type 2).
using System.Collections.Generic;
using Jalrero.OrderCommon.SmsTmp.IService;
using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.IPresenter;
using jalrero.VPHOrderPrint.IService;
using jalrero.VPHOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.VPHOrderPrint.Presenter
{
    public class BatchSendItemPresenter : IBatchSendItemPresenter, IPresenterBase
    {
        private readonly IBatchSendItemService _batchSendItemService;
        private readonly ISmsSendMessageService _smsSendMessageService;
        private BatchSendItemView _batchSendItemView;
        private IList<Bill_order> _billOrderList;

        public BatchSendItemPresenter(IBatchSendItemService batchSendItemService, ISmsSendMessageService smsSendMessageService)
        {
            _batchSendItemService = batchSendItemService;
            _smsSendMessageService = smsSendMessageService;
            _batchSendItemService.SendItemProgressChanged += BatchSendItemService_SendItemProgressChanged;
            _batchSendItemService.SendItemFinished += BatchSendItemService_SendItemFinished;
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
            _billOrderList = orderList;
            View.BindView(cannotSendCount, orderList);
            View.ShowDialog();
        }

        public void SendItem(IList<Bill_order> listOrder)
        {
            View.InitialView("正在发货请稍候......", listOrder.Count, 0);
            View.IsSendItem = true;
            _batchSendItemService.SendItem(listOrder);
        }

        public void StopSend()
        {
            View.IsSendItem = false;
            _batchSendItemService.Stop();
        }

        /// <summary>
        /// 运单号匹配的订单（批量发货的添加）
        /// </summary>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return _batchSendItemService.GetOrderByLogisticNo(logisticNo);
        }

        private void BatchSendItemService_SendItemProgressChanged(int curValue, string progressInfo)
        {
            View.SetProgress(curValue, progressInfo);
        }

        /// <summary>
        /// 发货结束：显示每单结果，给发货成功的订单发发货提醒（短信余额不足或部分失败时提示，其余只记日志）
        /// </summary>
        private void BatchSendItemService_SendItemFinished(List<SendItemStateEntity> listSendState)
        {
            View.IsSendItem = false;
            View.RefreshOrderView(listSendState);
            string message = SendSmsMessage(listSendState, _billOrderList, 2);
            if (message.Contains("短信余额不足") || message.Contains("部分发货提醒失败"))
            {
                View.ShowMessage(message);
            }
            else if (!string.IsNullOrEmpty(message))
            {
                Log.WriteLog(message);
            }
        }

        /// <summary>
        /// 按短信模板类型（2 发货提醒）给订单的收货人发短信（有 listSendState 时只发其中发货成功的订单）；返回错误信息
        /// </summary>
        public string SendSmsMessage(List<SendItemStateEntity> listSendState, IList<Bill_order> orderList, int templateType)
        {
            return DataConvert.ToString(ExcuteUseProgessBar.Excute(templateType == 2 ? "发送发货提醒短信" : "发送好评提醒短信", SendSmsMessage, listSendState, orderList, templateType));
        }

        private object SendSmsMessage(params object[] parms)
        {
            List<SendItemStateEntity> listSendState = parms[0] as List<SendItemStateEntity>;
            IList<Bill_order> orderList = parms[1] as IList<Bill_order>;
            IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders> orderSmsList = new List<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>();
            foreach (Bill_order order in orderList ?? new List<Bill_order>())
            {
                SendItemStateEntity sendState = listSendState == null ? null : listSendState.Find(p => p.orderId == order.Id);
                if (listSendState != null && (sendState == null || !sendState.Success))
                {
                    continue;
                }
                orderSmsList.Add(new Jalrero.OrderCommon.Common.DbEntity.Bill_orders
                {
                    Ordercode = order.Ordercode,
                    Receivermobile = order.Receivermobile,
                    Buyernick = order.Buyernick,
                    Logisticscompany = order.Logisticscompany,
                    Logisticsno = order.Logisticsno,
                    Shopid = order.Shopid,
                    Deliverytime = order.Deliverytime,
                    Receivername = order.Receivername
                });
            }
            return orderSmsList.Count > 0 ? _smsSendMessageService.SendSmsMessage(orderSmsList, DataConvert.ToInt(parms[2])) : "无发送数据";
        }
    }
}
