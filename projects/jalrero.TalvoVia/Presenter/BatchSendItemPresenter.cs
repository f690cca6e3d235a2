/*
 * Presenter for the batch-shipping dialog. It builds its view on first use, and Start binds the
 * orders and shows the view modally. SendItem resets the progress display and hands the orders to
 * the shipping service. The service reports back through the progress and finished events
 * subscribed in the constructor. When shipping finishes, the view is refreshed, a
 * delivery-reminder SMS goes out for the orders that shipped through a progress-bar wrapper, and
 * success and failure counts are uploaded. SendItemResponse separately posts two order-trace
 * status messages per order to the Taobao TMC message service, retrying each once when the reply
 * reports failure.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;


using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.SmsTmp.IService;

using jalrero.TalvoVia.IPresenter;
using jalrero.TalvoVia.IService;
using jalrero.TalvoVia.View;
using jalrero.TalvoVia.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool.ToolMoudle.InterfaceSdk.Logistics;
using System.Threading;
using Top.Api;
using Renrafen.ToolBox.Tool;
using Top.Api.Request;
using Top.Api.Response;
using Jalrero.OrderCommon.ODIConfig;
using Top.Api.Domain;
namespace jalrero.TalvoVia.Presenter
{
    /// <summary>
    /// 批量发货视图
    /// </summary>
    public class BatchSendItemPresenter : IBatchSendItemPresenter
    {
        /// <summary>
        /// 订单列表
        /// </summary>
        IList<Bill_order> _billOrderList;
        Thread thread ;
        public IBatchSendItemPresenter Presenter
        {
            get;
            set;
        }
        /// <summary>
        /// Besides doing the shipping, this service raises the progress and finished events that
        /// drive this presenter's view updates.
        /// </summary>
        private IBatchSendItemService _batchSendItemService = null;
        private IBatchEditPrintInfoService _batchEditPrintInfoService=null;
        private IShipTemplateService _shipTemplateService = null;
        private ISmsSendMessageService _smsSendMessageService = null;
        private IShipTmpAndLogisticNoPresenter _shipTmpAndLogisticNoPresenter = null;
        private BatchSendItemView _batchSendItemView = null;

        #region Constructors
        public BatchSendItemPresenter( IBatchSendItemService batchSendItemService, IBatchEditPrintInfoService batchEditPrintInfoService, IShipTemplateService shipTemplateService
            ,IShipTmpAndLogisticNoPresenter shipTmpAndLogisticNoPresente,ISmsSendMessageService smsSendMessageService)
        {
           _batchSendItemService = batchSendItemService;
            _batchEditPrintInfoService = batchEditPrintInfoService;
            _shipTemplateService = shipTemplateService;
            _smsSendMessageService = smsSendMessageService;
            _shipTmpAndLogisticNoPresenter = shipTmpAndLogisticNoPresente;
            // Subscribing here puts both handlers in place before any SendItem call can start
            // shipping. The service's delegates also keep this presenter reachable for as long as
            // the service is alive.
            _batchSendItemService.SendItemProgressChanged += new SendItemProgressChanged(__batchSendItemService_SendItemProgressChanged);
            _batchSendItemService.SendItemFinished += new SendItemFinished(__batchSendItemService_SendItemFinshed);
        } 
        #endregion

        #region Properties
        private BatchSendItemView View
        {
            get
            {
                if (_batchSendItemView == null)
                {
                    // The view is created once and reused, so Start, SendItem and the event
                    // handlers all update the same dialog instance.
                    _batchSendItemView = new BatchSendItemView() { Presenter = this, ShipTmpAndLogisticNoPresenter = _shipTmpAndLogisticNoPresenter };
                }
                return _batchSendItemView;
            }
        }
       
        #endregion
       
        public void Start(int cannotSendCount, IList<Bill_order> orderList)
        {
            // _billOrderList is saved here and later read by the finished handler to pick SMS
            // recipients, so Start must run before a shipping run completes. ShowDialog blocks
            // until the dialog closes.
            View.BindView(cannotSendCount, orderList);
            _billOrderList = orderList;
            View.ShowDialog();
        }
        public void SendItem(IList<Bill_order> listOrder)
        {
            // This sets the progress maximum to the order count and the value to 0. For example,
            // 25 orders give a 0 of 25 bar that SetProgress then advances.
            View.InitialView("正在发货请稍候......", listOrder.Count, 0);
            // The flag is raised before the service starts, so the view already treats shipping as
            // in progress when the first progress event arrives.
            View.IsSendItem = true;
            _batchSendItemService.SendItem(listOrder);
        }
        /// <summary>
        ///发货成功后回调
        /// </summary>
        /// <param name="_billOrderList"></param>
        public void SendItemResponse(object _billOrderList)
        {
            try
            {
                // The `as` cast gives null for anything other than an order list. The foreach then
                // throws, and the catch below logs the error.
                IList<Bill_order> billOrderList = _billOrderList as IList<Bill_order>;


                Sys_shop item;
                // Any exception, such as a missing shop, leaves this loop entirely, so the orders
                // after it get no trace messages.
                foreach (var billOrder in billOrderList)
                {
                    // The shop record supplies the seller nick that goes into the message content.
                    item = ToolServer.ShopData.GetShopById(billOrder.Shopid);

                    //订单全链路
                    TmcMessageProduceRequest req = new TmcMessageProduceRequest();
                    req.Topic = "taobao_jds_TradeTrace";
                    // The content is a JSON object with an unquoted tid, a quoted seller nick, the
                    // status, and the action time taken from Taobao time. For example, Ordercode
                    // 123 and nick shopA give
                    // {"tid":123,"seller_nick":"shopA","status":"X_PACKAGED","action_time":"..."}.
                    req.Content = "{\"tid\":" + billOrder.Ordercode + ",\"seller_nick\":\"" + item.Username + "\",\"status\":\"X_PACKAGED\",\"action_time\":\"" + ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd HH:mm:ss") + "\"}";
                  TmcMessageProduceResponse x =  ToolServer.Taobao.Tmc.MessageProduce(req, billOrder.Shopid);
                    // A non-null failed reply is retried once, and the retry is logged only if it
                    // also returns a failed reply. A null reply is logged without a retry.
                    if (x != null)
                    {
                        if (!x.IsSuccess)
                        {
                            x=   ToolServer.Taobao.Tmc.MessageProduce(req, billOrder.Shopid);
                            if (x != null)
                            {
                                if (!x.IsSuccess)
                                {
                                    Log.WriteLog("订单全链路回传失败"+x.ErrMsg);
                                }
                            }
                        }
                    }
                    else
                    {
                        Log.WriteLog("订单全链路调用失败");
                    }

                    // The same request object is reused with only the status changed. This second
                    // message is sent whatever happened to the first.
                    req.Content = "{\"tid\":" + billOrder.Ordercode + ",\"seller_nick\":\"" + item.Username + "\",\"status\":\"X_OUT_WAREHOUSE\",\"action_time\":\"" + ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd HH:mm:ss") + "\"}";
                    x = ToolServer.Taobao.Tmc.MessageProduce(req, billOrder.Shopid);
                    if (x != null)
                    {
                        if (!x.IsSuccess)
                        {
                            x = ToolServer.Taobao.Tmc.MessageProduce(req, billOrder.Shopid);
                            if (x != null)
                            {
                                if (!x.IsSuccess)
                                {
                                    Log.WriteLog("订单全链路回传失败" + x.ErrMsg);
                                }
                            }
                        }
                    }
                    else
                    {
                        Log.WriteLog("订单全链路调用失败");
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(e.Message);
            }
            finally
            {
                // Runs even after an exception; the thread field is aborted only where other code
                // has set it.
                if (thread != null)
                {
                    thread.Abort();
                }
            }
        }
        /// <summary>
        /// 停止发货
        /// </summary>
        public void StopSend()
        {
            // The view's sending flag is cleared before the service is asked to stop.
            View.IsSendItem = false;
            _batchSendItemService.Stop();
        }

        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            _batchSendItemService.UpdateBillOrder(billOrders);
        }

        public void  __batchSendItemService_SendItemProgressChanged(int curValue, string progressInfo)
        {
            View.SetProgress(curValue, progressInfo);
        }

        public void    __batchSendItemService_SendItemFinshed(List<SendItemStateEntity> listSendState)
        {
            // The flag is cleared before the refresh, so the view leaves sending mode before it
            // shows the per-order results.
            View.IsSendItem = false;
            View.RefreshOrderView(listSendState);

            // Template type 2 selects the delivery reminder. Recipients come from the list saved
            // in Start, filtered by the shipping states just received.
            string status = SendSmsMessage(listSendState, _billOrderList, 2);
            if (!string.IsNullOrEmpty(status))
            {
                // Only these two statuses are shown to the user. Every other non-empty status,
                // including the no-data text, is only written to the log.
                if (status.Contains("短信余额不足") || status.Contains("部分发货提醒失败"))
                {
                    View.ShowMessage(status);
                }
                else
                {
                    Log.WriteLog(status);
                }
            }
        
            int successNum = 0;
            int failNum = 0;
            // For example, 10 states with 7 successes upload a total of 10, with 7 succeeded and 3
            // failed.
            for (int i=0;i<listSendState.Count;i++)
            {
                if (listSendState[i].Success)
                {
                    successNum++;
                }
            }
            failNum = listSendState.Count - successNum;
            ToolServer.RenrafenData.UploadFunDataNum("IxvonexOrderPrint","订单发货数量",successNum+failNum,successNum,failNum,DateTime.Now);
            

        }
        /// <summary>
        /// 获取物流公司快递公司名称
        /// </summary>
        /// <returns></returns>
        public DataTable GetShowShipCompnay()
        {
            return _shipTemplateService.GetShowShipCompnay();
        }
        public Image GetSysImage(int sysId)
        {
            return _batchSendItemService.GetSysImage(sysId);
        }

        public Sys_shop GetShopById(int shopId)
        {
            return _batchSendItemService.GetShopById(shopId);
        }

        public string GetOrderState(int state)
        {
            return _batchSendItemService.GetOrderState(state);
        }
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return _batchSendItemService.GetOrderByLogisticNo(logisticNo);
        }
        /// <summary>
        /// 发送发货提醒短信
        /// </summary>
        public string SendSmsMessage(List<SendItemStateEntity> listSendState, IList<Bill_order> orderList,int templateType)
       {
            string fun = string.Empty;
            // Type 2 picks the delivery-reminder label and any other value picks the
            // positive-review reminder label. The label is the task name passed to the
            // progress-bar runner.
            if (templateType == 2)
            {
                fun = "发送发货提醒短信";
            }
            else
            {
                fun = "发送好评提醒短信";
            }
            // The delegate targets the private params overload below. The arguments are passed in
            // the order that overload reads them by index: states, orders, template type. The
            // runner's return value is converted to a string.
            return DataConvert.ToString(ExcuteUseProgessBar.Excute(fun, new ExcuteDelegate(SendSmsMessage), listSendState, orderList, templateType));
        }
        private object SendSmsMessage(params object[] parms)
        {
            string sendMessage = "";
            // The arguments are unpacked by position. A wrong type at index 0 or 1 becomes null
            // through `as`.
            List<SendItemStateEntity> listSendState = parms[0] as List<SendItemStateEntity>;
            IList<Bill_order> orderList = parms[1] as IList<Bill_order>;
            int templateType = DataConvert.ToInt(parms[2]);

            if (orderList != null && orderList.Count > 0)
            {
                IList<Bill_orders> billorderlist = new List<Bill_orders>();
                foreach(Bill_order order in orderList)
                {
                    // With a non-empty state list, an order is included if it has no matching
                    // state or its state succeeded. With a null or empty list, every order is
                    // included.
                    if (listSendState != null && listSendState.Count > 0)
                    {
                        SendItemStateEntity state = listSendState.Find(p => p.orderId == order.Id);
                        if (state == null || state.Success)//只发送成功的
                        {
                            // Only the fields the SMS service needs are copied into a new
                            // Bill_orders record.
                            Bill_orders bills = new Bill_orders();
                            bills.Ordercode = order.Ordercode;
                            bills.Receivermobile = order.Receivermobile;
                            bills.Buyernick = order.Buyernick;
                            bills.Logisticscompany = order.Logisticscompany;
                            bills.Logisticsno = order.Logisticsno;
                            bills.Shopid = order.Shopid;
                            bills.Deliverytime = order.Deliverytime;
                            bills.Receivername = order.Receivername;
                            billorderlist.Add(bills);
                        }
                    }
                    else
                    {
                        Bill_orders bills = new Bill_orders();
                        bills.Ordercode = order.Ordercode;
                        bills.Receivermobile = order.Receivermobile;
                        bills.Buyernick = order.Buyernick;
                        bills.Logisticscompany = order.Logisticscompany;
                        bills.Logisticsno = order.Logisticsno;
                        bills.Shopid = order.Shopid;
                        bills.Deliverytime = order.Deliverytime;
                        bills.Receivername = order.Receivername;
                        billorderlist.Add(bills);
                    }
                }
                // The list is never null at this point. It is empty when every order failed, which
                // yields the no-data message instead of an SMS call.
                if (billorderlist != null && billorderlist.Count > 0)
                {
                    sendMessage =_smsSendMessageService.SendSmsMessage(billorderlist,templateType);
                }
                else
                {
                    sendMessage = "无发送数据";
                }
            }
            else
            {
                sendMessage = "无发送数据";
            }
            return sendMessage;
        }
    }
}
