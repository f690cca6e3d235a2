/*
 * Drives the logistics-information check dialog and lets shipping start from it. Start binds the
 * orders, records the check time, turns on the express-check flag in user config, shows the view
 * modally and disposes the view when the dialog closes. Logistics updates run inside a
 * progress-bar wrapper, and the service's message comes back through the _message field. Shipping
 * goes to the batch send service, whose events update the view. Its finished event also triggers
 * shipping reminder SMS for orders shipped successfully and uploads success and failure counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.KSOrderPrint.IPresenter;
using jalrero.KSOrderPrint.View;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using Jalrero.OrderCommon.SmsTmp.IService;

namespace jalrero.KSOrderPrint.Presenter
{
    public class BillOrderExpressCheckPresenter : IBillOrderExpressCheckPresenter
    {
        private BillOrderExpressCheckView _view;
        private IBillOrderExpressCheckService _service;
        private IBatchSendItemService _sendService;
        /// <summary>
        /// Holds the list passed to the most recent SendItem; the finished handler reads it as the
        /// SMS candidates.
        /// </summary>
        private IList<Bill_order> _billOrderList;
        private ISmsSendMessageService _smsSendMessageService;


        /// <summary>
        /// Filled by the service through ref during UpdateOrdersExpressMessage and reset before
        /// each run, so a previous run's text is never returned.
        /// </summary>
        private string _message;
        /// <summary>
        /// The send service's events are subscribed here and are not removed anywhere in this
        /// class, so every send it reports reaches this presenter.
        /// </summary>
        public BillOrderExpressCheckPresenter(ISmsSendMessageService smsSendMessageService, IBillOrderExpressCheckService service, IBatchSendItemService sendService)
        {
            _service = service;
            _sendService = sendService;
            _smsSendMessageService = smsSendMessageService;
            //绑定处理器类
            _sendService.SendItemProgressChanged += new SendItemProgressChanged(__batchSendItemService_SendItemProgressChanged);
            _sendService.SendItemFinished += new SendItemFinished(__batchSendItemService_SendItemFinshed);
        }

        public BillOrderExpressCheckView View
        {
            get
            {
                if (_view == null)
                {
                    // Dispose clears this field, so the first access after a dialog has closed
                    // builds a new view.
                    _view = new BillOrderExpressCheckView();
                }
                return _view;
            }
        }

        private IOrderListPresenter _orderListPresenter;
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
        /// <summary>
        /// 打开物流信息校验窗体
        /// </summary>
        /// <param name="orderList"></param>
        public void Start(IList<Bill_order> orderList)
        {
           
            View.InitView(orderList);

            // Runs before ShowDialog blocks, so the recorded time is when the dialog opened.
            SetExpessUpdateFunction();
            View.ShowDialog();

            // Runs only after the modal dialog closes. Any later event that touches View gets a
            // fresh, unshown view.
            Dispose();
        }

        /// <summary>
        /// 更新物流信息
        /// </summary>
        /// <param name="orderList"></param>
        /// <returns>返回提示结果</returns>
        public string UpdateOrdersExpressMessage(IList<Bill_order> orderList, ref IList<int> stateList)
        {
            _message = string.Empty;
            // The private overload runs inside the wrapper and writes _message by ref, so _message
            // is read only after Excute returns. The as cast leaves stateList null if the result
            // is not an IList<int>.
            stateList = ExcuteUseProgessBar.Excute("检测物流信息", UpdateOrdersExpressMessage, orderList) as IList<int>;
            return _message;
        }

        private object UpdateOrdersExpressMessage(params object[] parms)
        {
            IList<Bill_order> orderList = parms[0] as IList<Bill_order>;
            return _service.UpdateLogisticsMessage(orderList, ref _message);
        }


        /// <summary>
        /// 发货
        /// </summary>
        /// <param name="listOrder"></param>
        public void SendItem(IList<Bill_order> listOrder)
        {
            // Stored before sending starts so that the finished handler has the orders to consider
            // for SMS.
            _billOrderList = listOrder;
            View.InitialView("正在发货请稍候......", listOrder.Count, 0);
            View.IsSendItem = true;
            _sendService.SendItem(listOrder);
        }
        /// <summary>
        /// 系统发货进度条显示
        /// </summary>
        /// <param name="curValue"></param>
        /// <param name="progressInfo"></param>
        public void __batchSendItemService_SendItemProgressChanged(int curValue, string progressInfo)
        {
            View.SetProgress(curValue, progressInfo);
        }

        /// <summary>
        /// 系统发货完成
        /// </summary>
        /// <param name="listSendState"></param>
        public void __batchSendItemService_SendItemFinshed(List<SendItemStateEntity> listSendState)
        {
            //更新界面状态
            View.IsSendItem = false;

            //刷新订单列表
            View.RefreshOrderView(listSendState);

            // 发送物流单号提示短信
            string message = SendSmsMessage(listSendState, _billOrderList, 2);

            // Replies with either the insufficient-balance phrase or the partial-failure phrase
            // are shown to the user. Replies saying SMS marketing is not enabled are dropped
            // silently, and every other non-empty reply, including the no-data text, is logged.
            if (!string.IsNullOrEmpty(message))
            {
                if (message.Contains("短信余额不足") || message.Contains("部分发货提醒失败"))
                {
                    View.ShowMessage(message);
                }
                else if (!message.Contains("未开通短信营销"))
                {
                    Log.WriteLog(message);
                }
            }

            //数据统计
            int successCount = 0;
            int failCount = 0;

            for (int i = 0; i < listSendState.Count; i++)
            {
                if (listSendState[i].Success)
                {
                    successCount++;
                }
            }

            // Every state without Success counts as a failure. For example, 4 states with 1
            // success upload a total of 4, 1 success and 3 failures.
            failCount = listSendState.Count - successCount;

            ToolServer.RenrafenData.UploadFunDataNum("IxvonexOrderPrint", "订单发货数量", successCount + failCount, successCount, failCount, DateTime.Now);
        }

        /// <summary>
        /// 根据物流公司ID获取物流公司名称
        /// </summary>
        /// <param name="logisticsCompanyId"></param>
        /// <returns></returns>
        public string GetLogisticsCompanyName(int logisticsCompanyId)
        {
            Sys_shipCompany logistics = ToolServer.BaseData.GetShipCompanyById(logisticsCompanyId);
            // An unknown company id yields an empty name instead of null.
            if (logistics != null)
            {
                return logistics.Name;
            }
            return "";
        }

        /// <summary>
        /// 发送物流单号提示短信
        /// </summary>
        /// <param name="orderList"></param>
        /// <returns></returns>
        private string SendSmsMessage(List<SendItemStateEntity> listSendState, IList<Bill_order> orderList, int templateType)
        {
            //返回提示结果
            string progressName = string.Empty;
            //物流单号提示
            if (templateType == 2)
            {
                // Type 2 labels the progress bar for shipping reminders and any other type labels
                // it for good-review reminders. The type is passed to the SMS service unchanged.
                progressName = "发送发货提醒短信";
            }
            else//好评提示
            {
                progressName = "发送好评提醒短信";
            }
            // The private params overload below receives the state list, order list and type as
            // parms[0], parms[1] and parms[2].
            return DataConvert.ToString(ExcuteUseProgessBar.Excute(progressName, SendSmsMessage, listSendState, orderList, templateType));
        }

        /// <summary>
        /// 发送物流单号提示短信
        /// </summary>
        /// <param name="orderList"></param>
        /// <returns></returns>
        private object SendSmsMessage(params object[] parms)
        {
            //返回提示结果
            string str = "";
            // The as casts turn mismatched arguments into null. A null order list gives the
            // no-data reply, and a null state list sends SMS for every order.
            List<SendItemStateEntity> listSendState = parms[0] as List<SendItemStateEntity>;
            IList<Bill_order> orderList = parms[1] as IList<Bill_order>;
            int templateType = DataConvert.ToInt(parms[2]);
            if (orderList != null && orderList.Count > 0)
            {
                //需要发短信的订单列表
                IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders> orderSmsList = new List<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>();
                foreach (Bill_order order in orderList)
                {
                    //判断发货状态
                    if (listSendState != null)
                    {
                        // An order with no matching state was never shipped; it is skipped like one
                        // whose state says failure.
                        SendItemStateEntity sendSate = listSendState.Find(p => { return p.orderId == order.Id; });

                        if (sendSate == null || sendSate.Success == false)
                        {
                            continue;
                        }
                        else
                        {
                            // Copies the eight fields the SMS call uses into its own entity type;
                            // orders with no state or a failed state never reach this point.
                            Jalrero.OrderCommon.Common.DbEntity.Bill_orders m = new Jalrero.OrderCommon.Common.DbEntity.Bill_orders();
                            m.Ordercode = order.Ordercode;
                            m.Receivermobile = order.Receivermobile;
                            m.Buyernick = order.Buyernick;
                            m.Logisticscompany = order.Logisticscompany;
                            m.Logisticsno = order.Logisticsno;
                            m.Shopid = order.Shopid;
                            m.Deliverytime = order.Deliverytime;
                            m.Receivername = order.Receivername;
                            orderSmsList.Add(m);
                        }
                    }
                    else
                    {
                        Jalrero.OrderCommon.Common.DbEntity.Bill_orders m = new Jalrero.OrderCommon.Common.DbEntity.Bill_orders();
                        m.Ordercode = order.Ordercode;
                        m.Receivermobile = order.Receivermobile;
                        m.Buyernick = order.Buyernick;
                        m.Logisticscompany = order.Logisticscompany;
                        m.Logisticsno = order.Logisticsno;
                        m.Shopid = order.Shopid;
                        m.Deliverytime = order.Deliverytime;
                        m.Receivername = order.Receivername;
                        orderSmsList.Add(m);
                    }

                }
                // The list is never null, so only its count decides whether the SMS service is
                // called.
                if (orderSmsList != null && orderSmsList.Count > 0)
                {
                    str = _smsSendMessageService.SendSmsMessage(orderSmsList, templateType);
                }
                else
                {
                    str = "无发送数据";
                }
            }
            else
            {
                str = "无发送数据";
            }

            return str;
        }



        private void SetExpessUpdateFunction()
        {
            // The check time is rewritten on every Start.
            ToolServer.ConfigData.SetUserConfig("AppConfig", "PddExpressCheckFunction", "DataTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));

            // StartExpressCheck is written only when the stored value does not already convert to
            // true, for example when it is missing or false.
            if (!DataConvert.ToBoolean(ToolServer.ConfigData.GetUserConfig("AppConfig", "PddExpressCheckFunction", "StartExpressCheck", "")))
            {
                ToolServer.ConfigData.SetUserConfig("AppConfig", "PddExpressCheckFunction", "StartExpressCheck", "true");
            }
        }

        /// <summary>
        /// 停止发货
        /// </summary>
        public void StopSend()
        {
            // Clears the view's sending flag immediately, then asks the send service to stop.
            View.IsSendItem = false;
            _sendService.Stop();
        }

        private void Dispose()
        {
            if (_view != null)
            {
                // The view's link back to this presenter is cut before it is disposed, and the
                // field is cleared so View builds a new instance.
                _view.Presenter = null;
                _view.Dispose();
                _view = null;
            }
        }

        public IList<Bill_order> GetAfterSaleOrders(IList<Bill_order> orderList)
        {
           // Delegates to the order list presenter, which is fetched from ObjectGetter on first
           // use.
           return  OrderListPresenter.GetAfterSaleOrders(orderList);  
        }
    }
}
