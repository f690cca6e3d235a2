/*
 * Drives the modal batch-shipping dialog for whole orders, the texts that follow, and a separate
 * trade-trace notification step. Start binds and shows the lazily built view and keeps the order
 * list. SendItem starts the service run, whose progress and finished events, subscribed in the
 * constructor, update the view. The finished handler refreshes the view, texts the orders reported
 * as shipped and uploads success and failure counts. SendItemResponse posts two status messages
 * per order through the Taobao message service, retrying each once after a failed answer. StopSend
 * ends a run early by clearing the view's flag and stopping the service.
 */
using System;
using System.Collections.Generic;
using jalrero.BRINERENOrderPrint.DbEntity;
using System.Windows.Forms;
using jalrero.BRINERENOrderPrint.View;
using jalrero.BRINERENOrderPrint.IPresenter;
using jalrero.BRINERENOrderPrint.IService;
using jalrero.BRINERENOrderPrint.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Threading;
using Top.Api.Util;
using Top.Api.Request;
using Top.Api.Domain;
using System.Data;
using Renrafen.ToolBox.DbEntity;
using CommonUtil = Renrafen.ToolBox.Tool.ToolServer;
using Jalrero.OrderCommon.LogisticsTmp;
using Jalrero.OrderCommon.DeliveryTmp;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using FQSDK;
using FQSDK.FangQi.Request;
using Jalrero.OrderCommon.SmsTmp;
using Jalrero.OrderCommon.DzmdInfo.Service;
using OBTEVO;
using YTOSDK.Yto.Request;
using ZTOSDK;
using ZTOSDK.ZTO.Request;
using ANSDK;
using ANSDK.AnJi.Request;
using BSSDK;
using BSSDK.BaiShi.Request;
using System.Linq;
using YunDaSDK;
using YunDaSDK.YunDa.Request;
using Jalrero.OrderCommon.DzmdInfo;
using Jalrero.OrderCommon.DeliveryTmp.IService;
using Jalrero.OrderCommon.SmsTmp.IService;

namespace jalrero.BRINERENOrderPrint.Presenter
{
    public class BatchSendItemPresenter : IBatchSendItemPresenter, IPresenterBase
    {
        /// <summary>
        /// Orders given to Start, not to SendItem. The finished handler filters this list by the
        /// reported states, so an order bound in the dialog but never sent gets no text because no
        /// state matches it.
        /// </summary>
        IList<Bill_order> _billOrderList;
        Thread thread;
        IBatchSendItemService _batchSendItemService;
        IBatchEditPrintInfoService _batchEditPrintInfoService;
        IShipTemplateService _shipTemplateService;
        ISmsSendMessageService _smsSendMessageService;
        IShipTmpAndLogisticNoPresenter _shipTmpAndLogisticNoPresenter;

        BatchSendItemView _batchSendItemView;

        /// <summary>
        /// Events are subscribed once per presenter, so every later run of the service reports to
        /// this instance.
        /// </summary>
        public BatchSendItemPresenter(IBatchSendItemService batchSendItemService, IBatchEditPrintInfoService batchEditPrintInfoService,
            IShipTemplateService shipTemplateService, IShipTmpAndLogisticNoPresenter shipTmpAndLogisticNoPresente, ISmsSendMessageService smsSendMessageService)
        {
            _batchSendItemService = batchSendItemService;
            _batchEditPrintInfoService = batchEditPrintInfoService;
            _shipTemplateService = shipTemplateService;
            _smsSendMessageService = smsSendMessageService;
            _shipTmpAndLogisticNoPresenter = shipTmpAndLogisticNoPresente;
            _batchSendItemService.SendItemProgressChanged += new SendItemProgressChanged(__batchSendItemService_SendItemProgressChanged);
            _batchSendItemService.SendItemFinished += new SendItemFinished(__batchSendItemService_SendItemFinshed);

        }

        public IBatchSendItemPresenter Presenter { get; set; }

        /// <summary>
        /// Created on first use with back-references to this presenter and the ship-template
        /// presenter, then reused for every later call.
        /// </summary>
        BatchSendItemView View
        {
            get
            {
                if (_batchSendItemView == null)
                {
                    _batchSendItemView = new BatchSendItemView()
                    {
                        Presenter = this,
                        ShipTmpAndLogisticNoPresenter = _shipTmpAndLogisticNoPresenter
                    };
                }
                return _batchSendItemView;
            }
        }
        /// <summary>
        /// 开始加载UI控件
        /// </summary>
        /// <param name="cannotSendCount">不可发货订单数</param>
        /// <param name="orderList">可发货订单列表</param>
        public void Start(int cannotSendCount, IList<Bill_order> orderList)
        {
            // Binding comes before ShowDialog, which blocks until the dialog closes. The list is
            // stored before that call because the finished handler, which fires while the dialog
            // is open, reads it.
            View.BindView(cannotSendCount, orderList);
            _billOrderList = orderList;
            View.ShowDialog();
        }

        /// <summary>
        /// 发货
        /// </summary>
        /// <param name="listOrder"></param>
        public void SendItem(IList<Bill_order> listOrder)
        {
            // The order list is not stored here, so the texts are matched against the list kept by
            // Start, filtered by the states the service reports.
            View.InitialView("正在发货请稍候......", listOrder.Count, 0);
            View.IsSendItem = true;        
            _batchSendItemService.SendItem(listOrder);

        }

        /// <summary>
        /// The whole loop runs in one try block. Any exception, such as a null shop or an argument
        /// that is not an order list (the as cast gives null and the loop throws), is logged by
        /// message and skips the remaining orders. The parameter hides the field of the same name.
        /// </summary>
        public void SendItemResponse(object _billOrderList)
        {
            try
            {

                IList<Bill_order> _billOrderListes = _billOrderList as IList<Bill_order>;
                foreach (var _billOrder in _billOrderListes)
                {
                    #region 消息推送 线下物流订单全链路
                    // The shop supplies the seller nickname placed in the message body.
                    Sys_shop shop = CommonUtil.ShopData.GetShopById(_billOrder.Shopid);
                    TmcMessageProduceRequest request = new TmcMessageProduceRequest();
                    request.Topic = "taobao_jds_TradeTrace";
                    // The body is built by concatenation. tid goes in without quotes, so it reads
                    // as a JSON number only while Ordercode holds digits. action_time uses the
                    // Taobao time in yyyy-MM-dd HH:mm:ss form.
                    request.Content = "{\"tid\":" + _billOrder.Ordercode + ",\"seller_nick\":\"" + shop.Username + "\",\"status\":\"X_PACKAGED\",\"action_time\":\"" + CommonUtil.Taobao.TaobaoTime.ToString("yyyy-MM-dd HH:mm:ss") + "\"}";
                    var response = CommonUtil.Taobao.Tmc.MessageProduce(request, _billOrder.Shopid);
                    // A non-null failed answer gets one retry and is logged with its error only if
                    // the retry also fails. A null first answer is logged without a retry. A null
                    // answer from the retry is not logged.
                    if (response != null && !response.IsSuccess)
                    {
                        response = CommonUtil.Taobao.Tmc.MessageProduce(request, _billOrder.Shopid);
                        if (response != null && !response.IsSuccess)
                        {
                            Log.WriteLog("订单全链路回传失败" + response.ErrMsg);
                        }

                    }
                    else if (response == null)
                    {
                        Log.WriteLog("订单全链路调用失败");
                    }

                    // The same request object is reused with the second status, so for each order
                    // the packaged status is posted before the out-of-warehouse status.
                    request.Content = "{\"tid\":" + _billOrder.Ordercode + ",\"seller_nick\":\"" + shop.Username + "\",\"status\":\"X_OUT_WAREHOUSE\",\"action_time\":\"" + CommonUtil.Taobao.TaobaoTime.ToString("yyyy-MM-dd HH:mm:ss") + "\"}";
                    response = CommonUtil.Taobao.Tmc.MessageProduce(request, _billOrder.Shopid);
                    if (response != null && !response.IsSuccess)
                    {
                        response = CommonUtil.Taobao.Tmc.MessageProduce(request, _billOrder.Shopid);
                        if (response != null && !response.IsSuccess)
                        {
                            Log.WriteLog("订单全链路回传失败" + response.ErrMsg);
                        }

                    }
                    else if (response == null)
                    {
                        Log.WriteLog("订单全链路调用失败");
                    }
                    #endregion
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(e.Message);
            }
            finally
            {
                if (thread != null)
                    thread.Abort();

            }
        }
        /// <summary>
        /// 停止发货
        /// </summary>
        /// <returns></returns>
        public void StopSend()
        {
            // The view's flag is cleared before the service is told to stop, so the view leaves
            // its sending state even before any finished event arrives.
            View.IsSendItem = false;
            _batchSendItemService.Stop();
        }

        /// <summary>
        /// 更新订单
        /// </summary>
        /// <param name="billOrders"></param>
        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            _batchSendItemService.UpdateBillOrder(billOrders);
        }

        /// <summary>
        /// 更新发货进度条状态
        /// </summary>
        /// <param name="curValue">更新时的位置</param>
        /// <param name="progressInfo">更新时的提示信息</param>
        public void __batchSendItemService_SendItemProgressChanged(int curValue, string progressInfo)
        {
            View.SetProgress(curValue, progressInfo);
        }

        /// <summary>
        /// 有订单发货状态时触发
        /// </summary>
        /// <param name="listSendState"></param>
        public void __batchSendItemService_SendItemFinshed(List<SendItemStateEntity> listSendState)
        {
            // The flag is cleared before the refresh so the view shows the run as ended.
            View.IsSendItem = false;
            View.RefreshOrderView(listSendState);
            //发送短信
            string message = SendSmsMessage(listSendState, _billOrderList, 2);
            if (!string.IsNullOrEmpty(message))
            {
                // Only a low SMS balance or a partial reminder failure reaches the user; any other
                // non-empty result, including the no-data message, is only logged.
                if (message.Contains("短信余额不足") || message.Contains("部分发货提醒失败"))
                {
                    View.ShowMessage(message);
                }
                else
                {
                    Log.WriteLog(message);
                }
            }

            int successNum = 0;
            int errorNum = 0;
            // Counts come from the reported states alone. For example, 8 states with 6 successes
            // upload a total of 8, 6 successes and 2 errors.
            for (int i = 0; i < listSendState.Count; i++)
            {
                if (listSendState[ i].Success)
                {
                    successNum++;
                }
            }
            errorNum = listSendState.Count-successNum;
            //发货神器数据量统计
            CommonUtil.RenrafenData.UploadFunDataNum("IxvonexOrderPrint", "订单发货数量", successNum + errorNum, successNum, errorNum, DateTime.Now);

        }
        
        /// <summary>
        /// 显示当前编辑的物流公司
        /// </summary>
        /// <returns></returns>
        public DataTable GetShowShipCompnay()
        {
            return _shipTemplateService.GetShowShipCompnay();
        }


        /// <summary>
        /// 根据物流模板Id获取物流公司图片
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public System.Drawing.Image GetSysImage(int sysId)
        {
            return _batchSendItemService.GetSysImage(sysId);
        }

        /// <summary>
        /// 根据shopId获取shop
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Sys_shop GetShopById(int shopId)
        {
            return _batchSendItemService.GetShopById(shopId);
        }

        /// <summary>
        /// 根据消息状态获取消息的文字
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public string GetOrderState(int state)
        {
            return _batchSendItemService.GetOrderState(state);
        }

        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return _batchSendItemService.GetOrderByLogisticNo(logisticNo);
        }
        #region 批量发送短信或好评
        /// <summary>
        /// templateType 2 titles the progress bar as the shipping reminder and any other value as
        /// the praise reminder. The private overload does the work under ExcuteUseProgessBar, and
        /// its object result is turned into a string.
        /// </summary>
        public string SendSmsMessage(List<SendItemStateEntity> listSendState, IList<Bill_order> orderList, int templateType)
        {
            string title=string.Empty;
            if (templateType == 2)
            {
                title = "发送发货提醒短信";
            }
            else
            {
                title = "发送好评提醒短信";
            }

            return DataConvert.ToString(ExcuteUseProgessBar.Excute(title, SendSmsMessage, listSendState, orderList, templateType)); 
        }

        /// <summary>
        /// Arguments are read by position: state list, order list, template type. The as casts turn
        /// a wrong type into null, so a null or empty order list returns the no-data message and
        /// skips the SMS service.
        /// </summary>
        private object SendSmsMessage(params object[] parms)
        {
            string result = "";
            List<SendItemStateEntity> listSendState = parms[0] as List<SendItemStateEntity>;
            IList<Bill_order> orderList = parms[1] as IList<Bill_order>;
            int templateType = DataConvert.ToInt(parms[2]);
            if (orderList != null && orderList.Count > 0)
            {
                IList<Bill_orders> _selectshipped = new List<Bill_orders>();
                foreach (Bill_order order in orderList)
                {
                    // With no state list, every order is texted. With one, an order that is absent
                    // from it is not texted; Find uses the first match by orderId.
                    if (listSendState != null)
                    {
                        SendItemStateEntity orderStat = listSendState.Find(p => { return p.orderId == order.Id; });
                        //如果该订单发送成功
                        if (orderStat != null && orderStat.Success)
                        {
                                // Copies eight fields into a new Bill_orders for the SMS service;
                                // the remaining fields keep their defaults.
                                Bill_orders _shipped = new Bill_orders();
                                _shipped.Ordercode = order.Ordercode;
                                _shipped.Receivermobile = order.Receivermobile;
                                _shipped.Buyernick = order.Buyernick;
                                _shipped.Logisticscompany = order.Logisticscompany;
                                _shipped.Logisticsno = order.Logisticsno;
                                _shipped.Shopid = order.Shopid;
                                _shipped.Deliverytime = order.Deliverytime;
                                _shipped.Receivername = order.Receivername;
                                _selectshipped.Add(_shipped);
                        }
                    }
                    else
                    {
                        Bill_orders _shipped = new Bill_orders();
                        _shipped.Ordercode = order.Ordercode;
                        _shipped.Receivermobile = order.Receivermobile;
                        _shipped.Buyernick = order.Buyernick;
                        _shipped.Logisticscompany = order.Logisticscompany;
                        _shipped.Logisticsno = order.Logisticsno;
                        _shipped.Shopid = order.Shopid;
                        _shipped.Deliverytime = order.Deliverytime;
                        _shipped.Receivername = order.Receivername;
                        _selectshipped.Add(_shipped);
                    }
                }
                // The SMS service is called only when at least one order qualified; otherwise the
                // no-data message is returned.
                if (_selectshipped != null && _selectshipped.Count > 0)
                {
                    result = _smsSendMessageService.SendSmsMessage(_selectshipped, templateType);
                }
                else
                {
                    result = "无发送数据";
                }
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
