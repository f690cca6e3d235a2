/*
 * Drives the batch shipping dialog and reports its results. Start binds the orders to a view that
 * is created on first use and shows it modally. The view then calls SendItem or StopSend, and the
 * injected shipping service reports progress and completion through events subscribed in the
 * constructor. When shipping finishes, the handler refreshes the view, sends shipping reminder SMS
 * for orders marked successful through a progress-bar wrapper, and uploads success and failure
 * counts. SendItemResponse pushes two trade-trace status messages per order to the Taobao message
 * service.
 */
using System;
using System.Collections.Generic;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IPresenter;
using jalrero.KSOrderPrint.IService;
using jalrero.KSOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Data;
using Top.Api.Request;
using Top.Api.Response;
using Jalrero.OrderCommon.SmsTmp.IService;

namespace jalrero.KSOrderPrint.Presenter
{
    public class BatchSendItemPresenter:IBatchSendItemPresenter
    {
        /// <summary>
        /// Set by Start and read by the finished handler as the candidates for reminder SMS. If
        /// Start has not run, it is null and the SMS step returns its no-data text.
        /// </summary>
        private IList<Bill_order> _billOrderList;
        private System.Threading.Thread thread;
        IBatchSendItemService _batchSendItemService;
        IBatchEditPrintInfoService _batchEditPrintInfoService;
        private IShipTemplateService _shipTemplateService;
        private ISmsSendMessageService _smsSendMessageService;
        BatchSendItemView _batchSendItemView;

        private IShipTmpAndLogisticNoPresenter _shipTmpAndLogisticNoPresenter;

        /// <summary>
        /// The event subscriptions are made here and are not removed anywhere in this class, so
        /// this presenter handles every progress and finished event the service raises.
        /// </summary>
        public BatchSendItemPresenter(IBatchSendItemService batchSendItemService, IBatchEditPrintInfoService batchEditPrintInfoService, IShipTemplateService shipTemplateService,IShipTmpAndLogisticNoPresenter shipTmpAndLogisticNoPresente,ISmsSendMessageService smsSendMessageService)
        {
            _batchSendItemService = batchSendItemService;
            _batchEditPrintInfoService = batchEditPrintInfoService;
            _shipTemplateService = shipTemplateService;
            _smsSendMessageService = smsSendMessageService;
            _shipTmpAndLogisticNoPresenter = shipTmpAndLogisticNoPresente;
            //绑定处理器类
            _batchSendItemService.SendItemProgressChanged += new SendItemProgressChanged(__batchSendItemService_SendItemProgressChanged);
            _batchSendItemService.SendItemFinished += new SendItemFinished(__batchSendItemService_SendItemFinshed);
        }

        public IBatchSendItemPresenter Presenter { get; set; }

        /// <summary>
        /// 批量发货窗体 属性
        /// </summary>
        private BatchSendItemView View
        {
            get
            {
                // Created on first access and reused afterwards, so Start, SendItem and both event
                // handlers all act on the same dialog instance.
                if (_batchSendItemView == null)
                {
                    _batchSendItemView = new BatchSendItemView
                    {
                        Presenter = this,
                        ShipTmpAndLogisticNoPresenter = _shipTmpAndLogisticNoPresenter
                    };
                }

                return _batchSendItemView;
            }
        }

        /// <summary>
        /// 启动批量发货功能
        /// </summary>
        public void Start(int cannotSendCount, IList<Bill_order> orderList)
        {
            //绑定界面
            View.BindView(cannotSendCount, orderList);
            //分配订单列表
            _billOrderList = orderList;
            //显示界面
            View.ShowDialog();
        }

        /// <summary>
        /// 发货
        /// </summary>
        /// <param name="listOrder"></param>
        public void SendItem(IList<Bill_order> listOrder)
        {
            // Resets the progress display with the order count and 0 before the service starts
            // raising progress events.
            View.InitialView("正在发货请稍候......", listOrder.Count, 0);
            // The view stays in sending state until StopSend or the finished handler clears this
            // flag.
            View.IsSendItem = true;
            // Results come back through the SendItemFinished event rather than a return value.
            _batchSendItemService.SendItem(listOrder);
        }

        /// <summary>
        /// 发货全链路接口回传
        /// </summary>
        /// <param name="_billOrderList"></param>
        public void SendItemResponse(object _billOrderList)
        {
            try
            {
                // The parameter is cast here, so anything that is not an IList<Bill_order> throws
                // into the catch below and is only logged. Because the try wraps the whole loop,
                // an exception on one order, such as a shop that is not found, also skips every
                // remaining order.
                foreach (Bill_order order in (IList<Bill_order>)_billOrderList)
                {
                    Sys_shop shop = ToolServer.ShopData.GetShopById(order.Shopid);

                    TmcMessageProduceRequest req3 = new TmcMessageProduceRequest();
                    req3.Topic = "taobao_jds_TradeTrace";
                    // The JSON is built by concatenation and tid is written unquoted, so Ordercode
                    // must be numeric text. For example, order 123 of a shop whose user name is
                    // abc gives
                    // {"tid":123,"seller_nick":"abc","status":"X_PACKAGED","action_time":"<platform
                    // time>"}.
                    req3.Content = "{\"tid\":" + order.Ordercode + ",\"seller_nick\":\"" + shop.Username + "\",\"status\":\"X_PACKAGED\",\"action_time\":\"" + ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd HH:mm:ss") + "\"}";

                    TmcMessageProduceResponse rsp = ToolServer.Taobao.Tmc.MessageProduce(req3, order.Shopid);

                    // A non-null failed response gets exactly one retry, and a second failure is
                    // logged with the platform's error text. A null response is logged without a
                    // retry. In every case the loop goes on to send the second status.
                    if (rsp != null && !rsp.IsSuccess)
                    {
                        rsp = ToolServer.Taobao.Tmc.MessageProduce(req3, order.Shopid);
                        if (rsp != null && !rsp.IsSuccess)
                        {
                            Log.WriteLog("订单全链路回传失败" + rsp.ErrMsg);
                        }
                    }
                    else if (rsp == null)
                    {
                        Log.WriteLog("订单全链路调用失败");
                    }

                    // Reuses the same request with only Content replaced. The platform time is
                    // read again, so action_time can differ from the first status.
                    req3.Content = "{\"tid\":" + order.Ordercode + ",\"seller_nick\":\"" + shop.Username + "\",\"status\":\"X_OUT_WAREHOUSE\",\"action_time\":\"" + ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd HH:mm:ss") + "\"}";
                    rsp = ToolServer.Taobao.Tmc.MessageProduce(req3, order.Shopid);

                    if (rsp != null && !rsp.IsSuccess)
                    {
                        rsp = ToolServer.Taobao.Tmc.MessageProduce(req3, order.Shopid);
                        if (rsp != null && !rsp.IsSuccess)
                        {
                            Log.WriteLog("订单全链路回传失败" + rsp.ErrMsg);
                        }
                    }
                    else if (rsp == null)
                    {
                        Log.WriteLog("订单全链路调用失败");
                    }


                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);

            }
            finally
            {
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
            // Clears the view's sending flag immediately instead of waiting for the finished
            // event, then asks the service to stop.
            View.IsSendItem = false;
            _batchSendItemService.Stop();
        }

        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            _batchSendItemService.UpdateBillOrder(billOrders);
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

            // A reply is shown to the user only if it contains one of two phrases: insufficient
            // SMS balance or partial reminder failure. Any other non-empty reply, including the
            // no-data text, is only written to the log.
            if (!string.IsNullOrEmpty(message))
            {
                if (message.Contains("短信余额不足") || message.Contains("部分发货提醒失败"))
                {
                    View.ShowMessage(message);
                }
                else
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

            // Failures are derived rather than counted, so every state without Success counts as
            // one. For example, 10 states with 7 successes upload a total of 10, 7 successes and 3
            // failures.
            failCount = listSendState.Count - successCount;

            ToolServer.RenrafenData.UploadFunDataNum("IxvonexOrderPrint", "订单发货数量", successCount + failCount, successCount, failCount, DateTime.Now);
            
      
        }

        /// <summary>
        /// 获取发货单模版
        /// </summary>
        /// <returns></returns>
        public DataTable GetShowShipCompnay()
        {
            return _shipTemplateService.GetShowShipCompnay();
        }

        /// <summary>
        /// 获取物流logo
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public System.Drawing.Image GetSysImage(int sysId)
        {
            return _batchSendItemService.GetSysImage(sysId);
        }

        public Sys_shop GetShopById(int shopId)
        {
            return _batchSendItemService.GetShopById(shopId);
        }
        /// <summary>
        /// 获取订单状态
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public string GetOrderState(int state)
        {
            return _batchSendItemService.GetOrderState(state);
        }
        /// <summary>
        ///根据物流单号查询订单 
        /// </summary>
        /// <param name="logisticNo"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return _batchSendItemService.GetOrderByLogisticNo(logisticNo);
        }

        /// <summary>
        /// 发送物流单号提示短信
        /// </summary>
        /// <param name="orderList"></param>
        /// <returns></returns>
        public string SendSmsMessage(List<SendItemStateEntity> listSendState,IList<Bill_order> orderList, int templateType)
        {
            // A templateType of 2 selects the shipping-reminder label and any other value selects
            // the good-review label. The label only names the progress bar; the type itself is
            // passed on unchanged.
            string progressName = string.Empty;
            //物流单号提示
            if (templateType == 2)
            {
                progressName = "发送发货提醒短信";
            }
            else//好评提示
            {
                progressName = "发送好评提醒短信";
            }
            
            // The wrapper runs the private params overload below with these three arguments, which
            // arrive there as parms[0], parms[1] and parms[2] in this order. Its object result is
            // converted to the reply string.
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
            // The as casts give null on a type mismatch instead of throwing. A null order list
            // leads to the no-data reply, and a null state list means every order is treated as
            // shipped.
            List<SendItemStateEntity> listSendState = parms[0] as List<SendItemStateEntity>;
            IList<Bill_order> orderList = parms[1] as IList<Bill_order>;
            int templateType = DataConvert.ToInt(parms[2]); 
            if (orderList != null && orderList.Count > 0)
            {
                //需要发短信的订单列表
                IList<Jalrero.OrderCommon.Common.DbEntity.Bill_orders> orderSmsList = new List<Jalrero.OrderCommon.Common.DbEntity.Bill_orders>();
                // Example: orders 1, 2 and 3, where order 1's state is successful, order 2's is
                // failed and order 3 has no state. Only order 1 is queued for SMS.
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
                            // Only these eight fields are copied into the entity type the SMS
                            // service takes; all other fields keep their defaults.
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
                        // With no state list at all, every order is copied the same way without
                        // any check.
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
                // The list is never null here, so the count alone decides between calling the SMS
                // service and returning the fixed no-data reply.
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

    }
}
