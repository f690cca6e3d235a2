/*
 * Drives the batch shipping dialog. Start binds and shows the view modally, the view calls
 * SendItem to hand orders to the shipping service, and the service reports back through the two
 * events the constructor subscribes to. The finished handler refreshes the view and sends
 * shipping-notice SMS once per SendItem call, using the _isSend flag. It also uploads success and
 * failure counts and plays a sound when any order failed. SendItemResponse separately posts two
 * trade-trace messages per order to the Taobao message service.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IPresenter;
using jalrero.MTOrderPrint.IService;
using jalrero.MTOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Top.Api.Request;
using Top.Api.Response;
using System.Data;
using Renrafen.ToolBox.DbEntity;
using System.Drawing;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.SmsTmp.IService;
using System.Media;
using System.Windows.Forms;

namespace jalrero.MTOrderPrint.Presenter
{
    public class BatchSendItemPresenter : IBatchSendItemPresenter
    {
        #region 成员变量
        /// <summary>
        /// Set once SMS has been sent for the current batch. SendItem clears it so the finished
        /// handler sends again for the next batch.
        /// </summary>
        private bool _isSend = false;
        /// <summary>
        /// Orders passed to Start. The finished handler uses this list, not the one given to
        /// SendItem, as the SMS candidates, filtered by the per-order results.
        /// </summary>
        private IList<Bill_order> _billOrderList;
        /// <summary>
        /// Aborted in SendItemResponse's finally block when it is set.
        /// </summary>
        private Thread thread;
        private readonly IBatchSendItemService _batchSendItemService;
        private readonly IBatchEditPrintInfoService _batchEditPrintInfoService;
        private readonly IShipTemplateService _shipTemplateService;
        private readonly ISmsSendMessageService _smsSendMessageService;
        private readonly IShipTmpAndLogisticNoPresenter _shipTmpAndLogisticNoPresenter;
        private BatchSendItemView _batchSendItemView;
        #endregion


        /// <summary>
        /// The service events are hooked here, once per presenter. Their handlers go through the
        /// lazily created View, so progress and results land in the same dialog that Start shows.
        /// </summary>
        public BatchSendItemPresenter(IBatchSendItemService batchSendItemService, IBatchEditPrintInfoService batchEditPrintInfoService, IShipTemplateService shipTemplateService, IShipTmpAndLogisticNoPresenter shipTmpAndLogisticNoPresente, ISmsSendMessageService smsSendMessageService)
        {
            _batchSendItemService = batchSendItemService;
            _batchEditPrintInfoService = batchEditPrintInfoService;
            _shipTemplateService = shipTemplateService;
            _shipTmpAndLogisticNoPresenter = shipTmpAndLogisticNoPresente;
            _smsSendMessageService = smsSendMessageService;
            //发货的进度通知
            _batchSendItemService.SendItemProgressChanged += new SendItemProgressChanged(__batchSendItemService_SendItemProgressChanged);
            //发货完成后的通知
            _batchSendItemService.SendItemFinished += new SendItemFinished(__batchSendItemService_SendItemFinshed);

        }


        #region IBatchSendItemPresenter成员

        public IBatchSendItemPresenter Presenter { get; set; }

        /// <summary>
        /// Created on first read and reused afterwards. It gets this presenter and the
        /// ship-template presenter so the dialog can call back into both.
        /// </summary>
        private BatchSendItemView View
        {
            get
            {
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
        /// 开启发货示界面
        /// </summary>
        /// <param name="cannotSendCount">不能发货的物流单数</param>
        /// <param name="orderList"></param>
        public void Start(int cannotSendCount, IList<Bill_order> orderList)
        {
            View.BindView(cannotSendCount, orderList);
            // Stored before ShowDialog because shipping started from the open dialog ends in the
            // finished handler, which reads this list for SMS. ShowDialog blocks until the dialog
            // closes.
            _billOrderList = orderList;
            View.ShowDialog();
        }

        /// <summary>
        /// 发货
        /// </summary>
        /// <param name="listOrder">发货的物流订单</param>
        public void SendItem(IList<Bill_order> listOrder)
        {
            // Sets the progress maximum to the number of orders and the current value to 0 before
            // the service starts reporting.
            View.InitialView("正在发货请稍候......", listOrder.Count, 0);
            View.IsSendItem = true;
            // Reset here so the first finished notification for this batch sends the shipping SMS.
            _isSend = false;
            _batchSendItemService.SendItem(listOrder);
        }

        /// <summary>
        /// 订单全链路回传
        /// </summary>
        /// <param name="_billOrderList">需要回传的订单</param>
        public void SendItemResponse(Object _billOrderList)
        {
            try
            {
                // The object parameter matches the ParameterizedThreadStart signature. If the
                // argument is not an IList<Bill_order>, the cast yields null, foreach throws, and
                // the catch block only logs the message.
                IList<Bill_order> billOrderList = _billOrderList as IList<Bill_order>;
                foreach (Bill_order order in billOrderList)
                {
                    // The shop's Username becomes seller_nick in the message body.
                    var shop = (Sys_shop)ToolServer.ShopData.GetShopById(order.Shopid);
                    var req = new TmcMessageProduceRequest();
                    req.Topic = "taobao_jds_TradeTrace";
                    // Builds the JSON by concatenation with tid left unquoted. For order code 123
                    // and user abc it reads
                    // {"tid":123,"seller_nick":"abc","status":"X_PACKAGED","action_time":"<Taobao
                    // time>"}, with the time formatted yyyy-MM-dd HH:mm:ss.
                    req.Content = "{\"tid\":" + order.Ordercode + ",\"seller_nick\":\"" + shop.Username
                              + "\",\"status\":\"" + "X_PACKAGED"
                              + "\",\"action_time\":\""
                              + ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd HH:mm:ss") + "\"}";

                    var rsp = ToolServer.Taobao.Tmc.MessageProduce(req, order.Shopid);
                    // A non-null response that failed is retried once and logged only if the retry
                    // also fails. A null response is logged without a retry.
                    if (rsp != null && !rsp.IsSuccess)
                    {
                        rsp = ToolServer.Taobao.Tmc.MessageProduce(req, order.Shopid);
                        if (rsp != null && !rsp.IsSuccess)
                        {
                            Log.WriteLog("订单全链路回传失败" + rsp.ErrMsg);
                        }
                    }
                    else if (rsp == null)
                    {
                        Log.WriteLog("订单全链路调用失败");
                    }


                    // Reuses the same request object with the second status, X_OUT_WAREHOUSE, sent
                    // after X_PACKAGED for the same order. It follows the same retry and logging
                    // rule.
                    req.Content = "{\"tid\":" + order.Ordercode + ",\"seller_nick\":\"" + shop.Username
                              + "\",\"status\":\"" + "X_OUT_WAREHOUSE" + "\",\"action_time\":\""
                              + ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd HH:mm:ss") + "\"}";
                    rsp = ToolServer.Taobao.Tmc.MessageProduce(req, order.Shopid);
                    if (rsp != null && !rsp.IsSuccess)
                    {
                        rsp = ToolServer.Taobao.Tmc.MessageProduce(req, order.Shopid);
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
                // An exception from any order ends the loop, so the orders after it get no
                // messages.
                Log.WriteLog(ex.Message);
            }
            finally
            {
                if (thread != null)
                {
                    // Runs whether the loop completed or threw.
                    thread.Abort();
                }
            }
        }

        /// <summary>
        /// 停止发货
        /// </summary>
        public void StopSend()
        {
            // Clears the view's sending flag before asking the service to stop.
            View.IsSendItem = false;
            _batchSendItemService.Stop();
        }

        /// <summary>
        /// 更新物流发货状态
        /// </summary>
        /// <param name="billOrders">物流ID</param>
        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            _batchSendItemService.UpdateBillOrder(billOrders);
        }

        /// <summary>
        /// 发货进度通知
        /// </summary>
        /// <param name="curValue"></param>
        /// <param name="progressInfo"></param>
        public void __batchSendItemService_SendItemProgressChanged(int curValue, string progressInfo)
        {
            // Forwards the service's progress value and text unchanged to the view.
            View.SetProgress(curValue, progressInfo);
        }
        /// <summary>
        /// 发货完成通知
        /// </summary>
        /// <param name="listSendState">物流单发货数组集合</param>
        public void __batchSendItemService_SendItemFinshed(List<SendItemStateEntity> listSendState)
        {
            // Marks the view as idle and shows each order's result before any SMS is attempted.
            View.IsSendItem = false;
            View.RefreshOrderView(listSendState);
            // Only the first finished notification after SendItem passes this guard, because it
            // sets _isSend before sending.
            if (!_isSend)
            {
                _isSend = true;
                // Sends the shipping notice for orders in _billOrderList whose result entry
                // succeeded.
                string result = SendSmsMessage(listSendState, _billOrderList, (int)SmsTemplateType.Sendout);
                if (!string.IsNullOrEmpty(result))
                {
                    // Low-balance and partial-failure results are shown to the user. Results
                    // saying an SMS feature is not enabled are dropped, and any other non-empty
                    // result is logged.
                    if (result.Contains("短信余额不足") || result.Contains("部分发货提醒失败"))
                        View.ShowMessage(result);
                    else if (!result.Contains("未开通短信营销") && !result.Contains("未开通发送发货提醒短信功能") && !result.Contains("未开通发送好评提醒短信功能"))
                        Log.WriteLog(result);
                }
            }

            int trueItems = 0, falseItems = 0;
            #region 计算发货成功数量(trueItems)、失败数量(flaseItems)
            // With 5 results of which 3 succeeded, trueItems is 3 and falseItems is 5 - 3 = 2. The
            // upload then reports a total of 5, 3 successes and 2 failures.
            for (int i = 0; i < listSendState.Count; i++)
            {
                if (listSendState[i].Success)
                {
                    trueItems++;
                }
            }
            falseItems = listSendState.Count - trueItems;
            ToolServer.RenrafenData.UploadFunDataNum("IxvonexOrderPrint", "订单发货数量", trueItems + falseItems, trueItems, falseItems, DateTime.Now);
            #endregion


            #region 发货失败时播放声音
            // Stops at the first failed result, since one failure is enough to play the sound.
            bool hasError = false;
            for (int i = 0; i < listSendState.Count; i++)
            {   
                if (!listSendState[i].Success)
                {
                    hasError = true;
                    break;
                }
            }
            if (hasError)
            {
                SoundPlayer soundPlayer = new SoundPlayer("");
                soundPlayer.Play();
            }
            #endregion
        }

        /// <summary>
        /// 获取发货模板
        /// </summary>
        /// <returns></returns>
        public DataTable GetShowShipCompnay()
        {
            // This getter and the lookups below pass straight through to the services. The
            // presenter does no caching or conversion of its own.
            return _shipTemplateService.GetShowShipCompnay();
        }

        /// <summary>
        /// 获取系统图片
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public Image GetSysImage(int sysId)
        {
            return _batchSendItemService.GetSysImage(sysId);
        }

        /// <summary>
        /// 获取店铺
        /// </summary>
        /// <param name="shopId">店铺ID</param>
        /// <returns></returns>
        public Sys_shop GetShopById(int shopId)
        {
            return _batchSendItemService.GetShopById(shopId);
        }

        /// <summary>
        /// 获取订单状态
        /// </summary>
        /// <param name="state">订单状态</param>
        /// <returns></returns>
        public string GetOrderState(int state)
        {
            return _batchSendItemService.GetOrderState(state);
        }

        /// <summary>
        /// 通过物流单号获取订单集合
        /// </summary>
        /// <param name="logisticNo">物流单号</param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return _batchSendItemService.GetOrderByLogisticNo(logisticNo);
        }

        /// <summary>
        /// 发送短信
        /// </summary>
        /// <param name="listSendState"></param>
        /// <param name="orderList"></param>
        /// <param name="templateType"></param>
        public string SendSmsMessage(List<SendItemStateEntity> listSendState, IList<Bill_order> orderList, int templateType)
        {
            // The hint labels the progress bar: the shipping-notice text for
            // SmsTemplateType.Sendout, and the review-reminder text for any other type.
            string hint = string.Empty;
            if (templateType == (int)SmsTemplateType.Sendout)
                hint = "发送发货提醒短信";
            else
                hint = "发送好评提醒短信";
            // Runs the private params overload through ExcuteUseProgessBar.Excute. The three
            // arguments are passed in this order, which the overload unpacks by position, and its
            // object result is converted to a string.
            return DataConvert.ToString(ExcuteUseProgessBar.Excute(hint, SendSmsMessage, listSendState, orderList, templateType));
        }

        /// <summary>
        /// 发送短信
        /// </summary>
        /// <param name="parms"></param>
        /// <returns></returns>
        private Object SendSmsMessage(params object[] parms)
        {
            string result = "";
            // Arguments arrive by position: state list, order list, template type. A value of the
            // wrong type in either list slot becomes null through the as cast.
            List<SendItemStateEntity> listSendState = parms[0] as List<SendItemStateEntity>;
            IList<Bill_order> orderList = parms[1] as IList<Bill_order>;
            int smsTemplateType = DataConvert.ToInt(parms[2]);
            // A null or empty order list returns the no-data text without calling the SMS service.
            if (orderList != null && orderList.Count > 0)
            {
                IList<Bill_orders> ordersList = new List<Bill_orders>();
                foreach (Bill_order order in orderList)
                {
                    // With no state list every order is included; otherwise an order is included
                    // only if it has a matching state that succeeded.
                    if (listSendState != null)
                    {
                        // Matches results to orders by orderId equal to the order's Id. Find
                        // returns the first match, so a duplicate result entry for an order is
                        // ignored.
                        SendItemStateEntity sendItemStateEntity = listSendState.Find(p => p.orderId == order.Id);
                        // An order with no matching state was never shipped and gets none.
                        if (sendItemStateEntity != null && sendItemStateEntity.Success)
                        {
                            // Copies only the eight fields passed to the SMS service: order code,
                            // mobile, buyer nick, logistics company and number, shop, delivery
                            // time and receiver name.
                            Bill_orders bill_orders = new Bill_orders();
                            bill_orders.Ordercode = order.Ordercode;
                            bill_orders.Receivermobile = order.Receivermobile;
                            bill_orders.Buyernick = order.Buyernick;
                            bill_orders.Logisticscompany = order.Logisticscompany;
                            bill_orders.Logisticsno = order.Logisticsno;
                            bill_orders.Shopid = order.Shopid;
                            bill_orders.Deliverytime = order.Deliverytime;
                            bill_orders.Receivername = order.Receivername;
                            // Contains compares under Bill_orders equality, so an entry the list
                            // already holds is not added twice.
                            if (!ordersList.Contains(bill_orders))
                                ordersList.Add(bill_orders);
                        }
                    }
                    else
                    {
                        Bill_orders bill_orders = new Bill_orders();
                        bill_orders.Ordercode = order.Ordercode;
                        bill_orders.Receivermobile = order.Receivermobile;
                        bill_orders.Buyernick = order.Buyernick;
                        bill_orders.Logisticscompany = order.Logisticscompany;
                        bill_orders.Logisticsno = order.Logisticsno;
                        bill_orders.Shopid = order.Shopid;
                        bill_orders.Deliverytime = order.Deliverytime;
                        bill_orders.Receivername = order.Receivername;
                        if (!ordersList.Contains(bill_orders))
                            ordersList.Add(bill_orders);
                    }
                }
                // When the filter left no orders, the no-data text is returned and no SMS is sent.
                if (ordersList != null && ordersList.Count > 0)
                    result = _smsSendMessageService.SendSmsMessage(ordersList, smsTemplateType);
                else
                    result = "无发送数据";
            }
            else
            {
                result = "无发送数据";
            }
            return result;
        }
        #endregion
    }
}
