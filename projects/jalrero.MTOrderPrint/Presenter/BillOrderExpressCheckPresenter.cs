/*
 * Drives a modal dialog that checks logistics status for a set of orders, ships them in batch, and
 * then sends shipment SMS notices. Start binds the orders, saves the check time and turns on the
 * express-check setting in user config, shows the dialog, and disposes the view once it closes.
 * The logistics update and the SMS send run through ExcuteUseProgessBar, which calls private
 * overloads that unpack a params array. SendItem starts the shipping service, and its finished
 * event notifies buyers whose orders shipped, shows or logs SMS problems, and uploads success and
 * failure counts. _billOrderList carries the shipped orders from SendItem to that handler.
 */
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IPresenter;
using jalrero.MTOrderPrint.IService;
using jalrero.MTOrderPrint.View;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using Renrafen.CommonUtil;
using Jalrero.OrderCommon.SmsTmp.IService;

namespace jalrero.MTOrderPrint.Presenter
{
    public class BillOrderExpressCheckPresenter : IBillOrderExpressCheckPresenter
    {
        private BillOrderExpressCheckView _view;
        private IBillOrderExpressCheckService _service;
        private IBatchSendItemService _sendService;
        /// <summary>
        /// Set by SendItem and read by the finished handler to match send results to orders.
        /// </summary>
        private IList<Bill_order> _billOrderList;
        private ISmsSendMessageService _smsSendMessageService;
        /// <summary>
        /// Written by the service through ref while the progress bar runs, then returned by the
        /// public UpdateOrdersExpressMessage.
        /// </summary>
        private string _message;
        /// <summary>
        /// Resolved from ObjectGetter on first use.
        /// </summary>
        private IOrderListPresenter _orderListPresenter;

        public BillOrderExpressCheckPresenter(ISmsSendMessageService smsSendMessageService, IBillOrderExpressCheckService service, IBatchSendItemService sendService)
        {
            _service = service;
            _sendService = sendService;
            _smsSendMessageService = smsSendMessageService;
            _sendService.SendItemProgressChanged += __batchSendItemService_SendItemProgressChanged;
            _sendService.SendItemFinished += __batchSendItemService_SendItemFinshed;
        }

        public BillOrderExpressCheckView View
        {
            get
            {
                if (_view == null)
                {
                    _view = new BillOrderExpressCheckView();
                    _view.Presenter = this;
                }
                return _view;
            }
        }

        public IOrderListPresenter OrderListPresenter
        {
            get
            {
                if (_orderListPresenter == null)
                {
                    _orderListPresenter = ObjectGetter.GetPresenter<IOrderListPresenter>();
                }
                return _orderListPresenter;
            }
        }

        public void Start(IList<Bill_order> orderList)
        {
            View.InitView(orderList);
            SetExpessUpdateFunction();
            View.ShowDialog();
            // The view is released after the dialog closes, so each Start builds a new one.
            Dispose();           
        }

        public string UpdateOrdersExpressMessage(IList<Bill_order> orderList,ref IList<int> stateList)
        {
            // Reset so that text from an earlier check is not returned.
            _message =string.Empty;
            // Excute calls the private overload with orderList as its first argument; the result
            // is written to stateList, and becomes null if it is not an IList<int>.
            stateList = ExcuteUseProgessBar.Excute("检测物流信息", UpdateOrdersExpressMessage, orderList) as IList<int>;
            return _message;
        }

        private object  UpdateOrdersExpressMessage(params object[] parms)
        {
            var orderList = parms[0] as IList<Bill_order>;
            // The service writes any error text straight into _message through ref.
            return _service.UpdateLogisticsMessage(orderList, ref  _message);
        }

        public string GetLogisticsCompanyName(int logisticsCompanyId)
        {
            // An unknown company id yields an empty name.
            var  temp  = BaseData.GetShipCompanyById(logisticsCompanyId);
            if(temp!= null)
            {
                return temp.Name;
            }
            return "";
        }

        public void SendItem(IList<Bill_order> listOrder)
        {
            // Kept for the finished handler, which pairs each order with its send result.
            _billOrderList = listOrder;
            View.InitialView("正在发货请稍候......", listOrder.Count, 0);
            View.IsSendItem = true;
            _sendService.SendItem(listOrder);
        }

        public void __batchSendItemService_SendItemProgressChanged(int curValue, string progressInfo)
        {
            View.SetProgress(curValue, progressInfo);
        }

        public void __batchSendItemService_SendItemFinshed(List<SendItemStateEntity> listSendState)
        {
            View.IsSendItem = false;
            View.RefreshOrderView(listSendState);
            // Template type 2 selects the shipment notice.
            string message = SendSmsMessage(listSendState, _billOrderList,2);
            if (!string.IsNullOrEmpty(message))
            {
                // Low-balance and partial-failure texts are shown to the user, a not-enabled text
                // is ignored, and any other text is logged. For example, when no order shipped,
                // the no-data text matches none of these and is logged.
                if(message.Contains("短信余额不足") || message.Contains("部分发货提醒失败"))
                {
                    View.ShowMessage(message);
                }
                else if (!message.Contains("未开通短信营销"))
                {
                    Log.WriteLog(message);
                }
            }
            //统计发货率
            int deliverSucess = 0;
            int deliverFail = 0;
            // Every state entry counts toward the total: 10 entries with 7 successes upload a
            // total of 10, 7 successes and 3 failures.
            for (int i = 0; i < listSendState.Count; i++)
            {
                if (listSendState[i].Success)
                {
                    deliverSucess++;
                }      
            }
            deliverFail = listSendState.Count - deliverSucess;
            RenrafenData.UploadFunDataNum("IxvonexOrderPrint", "订单发货数量", deliverSucess + deliverFail, deliverSucess, deliverFail, System.DateTime.Now);

        }

        /// <summary>
        /// Any template type other than 2 gets the rating-reminder title; the progress bar's result
        /// is converted to a string.
        /// </summary>
        private string SendSmsMessage(List<SendItemStateEntity> listSendState, IList<Bill_order> orderList,int templateType)
        {
            string title = string.Empty;
            if (templateType == 2)
            {
                title = "发送发货提醒短信";
            }
            else
            {
                title = "发送好评提醒短信";
            }
            return DataConvert.ToString(ExcuteUseProgessBar.Excute(title, SendSmsMessage, listSendState, orderList,templateType));
        }

       /// <summary>
       /// Runs under the progress bar and expects its arguments as send states, order list and
       /// template type, in that order.
       /// </summary>
       private object SendSmsMessage(params object[] parms)
        {
            string returnValue = "";
            List<SendItemStateEntity> sendStates = parms[0] as List<SendItemStateEntity>;
            IList<Bill_order> orderList = parms[1] as IList<Bill_order>;
            int templateType =DataConvert.ToInt(parms[2]);
            if (orderList != null && orderList.Count > 0)
            {
                IList < Jalrero.OrderCommon.Common.DbEntity.Bill_orders> smsOrders = new List<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>();
                foreach (Bill_order order in orderList)
                {
                    // When no send states are supplied, every order gets a notice.
                    if (sendStates != null)
                    {
                        SendItemStateEntity entity = sendStates.Find(p => p.orderId == order.Id);
                        // Only orders with a successful send result get a notice; one with no result
                        // was never shipped.
                        if ((entity != null) && entity.Success)
                        {
                            // Only the fields the SMS needs are copied into the shared order
                            // entity.
                            Jalrero.OrderCommon.Common.DbEntity.Bill_orders smsOrder = new Jalrero.OrderCommon.Common.DbEntity.Bill_orders();
                            smsOrder.Ordercode = order.Ordercode;
                            smsOrder.Receivermobile = order.Receivermobile;
                            smsOrder.Buyernick = order.Buyernick;
                            smsOrder.Logisticscompany = order.Logisticscompany;
                            smsOrder.Logisticsno = order.Logisticsno;
                            smsOrder.Shopid = order.Shopid;
                            smsOrder.Deliverytime = order.Deliverytime;
                            smsOrder.Receivername = order.Receivername;
                            smsOrders.Add(smsOrder);
                        }
                    }
                    else
                    {
                        Jalrero.OrderCommon.Common.DbEntity.Bill_orders smsOrder = new Jalrero.OrderCommon.Common.DbEntity.Bill_orders();
                        smsOrder.Ordercode = order.Ordercode;
                        smsOrder.Receivermobile = order.Receivermobile;
                        smsOrder.Buyernick = order.Buyernick;
                        smsOrder.Logisticscompany = order.Logisticscompany;
                        smsOrder.Logisticsno = order.Logisticsno;
                        smsOrder.Shopid = order.Shopid;
                        smsOrder.Deliverytime = order.Deliverytime;
                        smsOrder.Receivername = order.Receivername;
                        smsOrders.Add(smsOrder);
                    }
                }
                // When filtering leaves no orders, the SMS service is not called and the no-data
                // text is returned.
                if ((smsOrders != null) && (smsOrders.Count > 0))
                {
                    returnValue = _smsSendMessageService.SendSmsMessage(smsOrders, templateType);                    
                }
                else
                {
                    returnValue = "无发送数据";
                }
            }
            else
            {
                // A null or empty order list also yields the no-data text.
                returnValue = "无发送数据";
            }
            return returnValue;
        }

        private void SetExpessUpdateFunction()
        {
            // The check time is saved on every Start, and the start flag is written only when it
            // is not already true.
            ConfigData.SetUserConfig("AppConfig", "PddExpressCheckFunction", "DataTime",DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            bool flag = DataConvert.ToBoolean(ConfigData.GetUserConfig("AppConfig", "PddExpressCheckFunction", "StartExpressCheck", ""));
            if (!flag)
            {
                ConfigData.SetUserConfig("AppConfig", "PddExpressCheckFunction", "StartExpressCheck", "true");
            }
        }

        /// <summary>
        /// Clears the busy flag before asking the service to stop.
        /// </summary>
        public void StopSend()
        {
            View.IsSendItem = false;
            _sendService.Stop();
        }

        /// <summary>
        /// Called from Start once the dialog has closed.
        /// </summary>
        private  void  Dispose()
        {
            if (_view != null)
            {
                _view.Presenter = null;
                _view.Dispose();
                _view = null;
            }
        }

        /// <summary>
        /// Delegates to the order list presenter.
        /// </summary>
        public IList<Bill_order> GetAfterSaleOrders(IList<Bill_order> orderList)
        {
            return OrderListPresenter.GetAfterSaleOrders(orderList);
        }
    }
}
