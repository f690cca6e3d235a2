/*
 * Drives a modal dialog that ships a batch of order products and then sends shipping-reminder
 * texts for the orders that shipped. Start binds and shows the lazily built view. SendItem resets
 * its progress display, keeps the order list and hands the work to the batch service. The
 * service's progress and finished events, subscribed in the constructor, push updates back into
 * the same view. The finished handler refreshes the view, runs the text step behind a progress bar
 * and uploads success and failure counts, reading the order list that SendItem stored.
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
using Jalrero.OrderCommon.SmsTmp.IService;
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

namespace jalrero.BRINERENOrderPrint.Presenter
{
    /// <summary>
    /// 满足条件的子单批量发货
    /// </summary>
    public class BatchProductSendItemPresenter : IBatchProductSendItemPresenter, IPresenterBase
    {
        /// <summary>
        /// Orders from the latest SendItem call. The finished handler matches them against the
        /// reported send states to choose who gets a reminder text; while this is null, the text
        /// step yields only the no-data message.
        /// </summary>
        IList<Bill_order> _billOrderList;
        IList<Bill_orderProduct> _orderProduct;
        BatchSendSubItemView _batchSendSubItemView;
        IShipTmpAndLogisticNoPresenter _shipTmpAndLogisticNoPresenter;
        IBatchProductSendItemService _batchProductSendItemService;
        IShipTemplateService _shipTemplateService;
        IBatchEditPrintInfoService _batchEditPrintInfoService;
        ISmsSendMessageService _smsSendMessageService;


        /// <summary>
        /// Built on first use and wired back to this presenter and to the ship-template presenter.
        /// Later calls, including a second Start, reuse the same form instance.
        /// </summary>
        BatchSendSubItemView View
        {
            get
            {
                if (_batchSendSubItemView == null)
                {
                    _batchSendSubItemView = new BatchSendSubItemView()
                    {
                        Presenter = this,
                        ShipTmpAndLogisticNoPresenter = _shipTmpAndLogisticNoPresenter
                    };
                }
                return _batchSendSubItemView;
            }
        }

        /// <summary>
        /// The events are subscribed once per presenter, so every send run of this service reports
        /// back to this instance and its single view.
        /// </summary>
        public BatchProductSendItemPresenter(IBatchProductSendItemService batchSendItemService, IBatchEditPrintInfoService batchEditPrintInfoService, IShipTemplateService shipTemplateService, IShipTmpAndLogisticNoPresenter shipTmpAndLogisticNoPresente, ISmsSendMessageService smsSendMessageService)
        {
            _batchProductSendItemService = batchSendItemService;
            _batchEditPrintInfoService = batchEditPrintInfoService;
            _shipTemplateService = shipTemplateService;
            _smsSendMessageService = smsSendMessageService;
            _shipTmpAndLogisticNoPresenter = shipTmpAndLogisticNoPresente;
            _batchProductSendItemService.SendItemProgressChanged += new SendItemProgressChanged(_batchProductSendItemService_SendItemProgressChanged);
            _batchProductSendItemService.SendItemFinished += new SendItemFinished(_batchProductSendSendItemService_SendItemFinshed);
        }

        /// <summary>
        /// 开始加载UI控件
        /// </summary>
        /// <param name="cannotSendCount">不可发货订单数</param>
        /// <param name="orderList">可发货订单列表</param>
        public void Start(int cannotSendCount, IList<Bill_orderProduct> orderList)
        {
            // Binding comes before ShowDialog so the form opens with the count and the rows.
            // ShowDialog is modal, so Start returns only after the dialog closes, and the whole
            // send run and its events happen while it is open.
            View.BindView(cannotSendCount, orderList);
            this._orderProduct = orderList;
            View.ShowDialog();
        }

        /// <summary>
        /// 发货
        /// </summary>
        /// <param name="listOrder"></param>
        public void SendItem(IList<Bill_order> listOrder)
        {
            // Resets the progress display with the number of orders and a starting value of zero.
            // For example, 20 orders give a 0-to-20 range that the progress events then advance.
            View.InitialView("正在发货请稍候......", listOrder.Count, 0);
            // Marks a run as in progress; the finished handler clears it again.
            View.IsSendItem = true;
            // Stored before the service starts so that the finished event, which may come at any
            // point afterwards, finds the orders of this run.
            _billOrderList = listOrder;
            _batchProductSendItemService.SendItem(listOrder);
        }

        /// <summary>
        /// 更新发货进度条状态
        /// </summary>
        /// <param name="curValue">更新时的位置</param>
        /// <param name="progressInfo">更新时的提示信息</param>
        public void _batchProductSendItemService_SendItemProgressChanged(int curValue, string progressInfo)
        {
            View.SetProgress(curValue, progressInfo);
        }

        /// <summary>
        /// 有订单发货状态时触发
        /// </summary>
        /// <param name="listSendState"></param>
        public void _batchProductSendSendItemService_SendItemFinshed(List<SendItemStateEntity> listSendState)
        {
            // The flag is cleared before the view is refreshed, so the refresh sees the run as
            // ended.
            View.IsSendItem = false;
            View.RefreshOrderView(listSendState);
            //发送短信
            string message = SendSmsMessage(listSendState, _billOrderList, 2);
            if (!string.IsNullOrEmpty(message))
            {
                // Only a low SMS balance or a partial reminder failure is shown to the user. Any
                // other non-empty result, including the no-data message, goes only to the log.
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
            // Counts come from the reported states, not from the submitted orders. With 5 states
            // of which 3 succeeded, 3 successes and 2 errors are uploaded with a total of 5.
            for (int i = 0; i < listSendState.Count; i++)
            {
                if (listSendState[i].Success)
                {
                    successNum++;
                }
            }
            errorNum = listSendState.Count - successNum;
            //发货神器数据量统计
            CommonUtil.RenrafenData.UploadFunDataNum("IxvonexOrderPrint", "订单发货数量", successNum + errorNum, successNum, errorNum, DateTime.Now);

        }

        /// <summary>
        /// 更新订单
        /// </summary>
        /// <param name="billOrders"></param>
        public void UpdateBillOrder(IList<Bill_order> billOrders)
        {
            _batchProductSendItemService.UpdateBillOrder(billOrders);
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
            return _batchProductSendItemService.GetSysImage(sysId);
        }
        /// <summary>
        /// 根据shopId获取shop
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Sys_shop GetShopById(int shopId)
        {
            return _batchProductSendItemService.GetShopById(shopId);
        }

        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return _batchProductSendItemService.GetOrderByLogisticNo(logisticNo);
        }
        /// <summary>
        /// 从子订单中获取主物流号
        /// </summary>
        /// <returns></returns>
        public string GetSpilitLogisticsNo(string OrderCode)
        {
            return _batchProductSendItemService.GetSpilitLogisticsNo(OrderCode);
        }
        /// <summary>
        /// 获取子订单编号
        /// </summary>
        /// <param name="OrderCode"></param>
        /// <returns></returns>
        public string GetSpilitOrderCode(string OrderCode)
        {
            return _batchProductSendItemService.GetSpilitOrderCode(OrderCode);
        }

        /// <summary>
        /// Picks the progress-bar title from templateType: 2 means the shipping reminder and any
        /// other value the praise reminder. It then runs the private overload through
        /// ExcuteUseProgessBar with the three arguments in this order and turns the object result
        /// into a string.
        /// </summary>
        public string SendSmsMessage(List<SendItemStateEntity> listSendState, IList<Bill_order> orderList, int templateType)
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
            return DataConvert.ToString(ExcuteUseProgessBar.Excute(title, SendSmsMessage, listSendState, orderList, templateType));
        }

        /// <summary>
        /// Reads its arguments by position: state list, order list, template type. An argument of
        /// the wrong type becomes null through the as cast. A null or empty order list therefore
        /// yields the no-data message without calling the SMS service.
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
                    // With no state list, every order gets a reminder. With a state list, an order
                    // that is missing from it was not shipped and gets none.
                    if (listSendState != null)
                    {
                        // Matched by order Id. An order whose first matching state is a failure
                        // gets no text.
                        SendItemStateEntity orderStat = listSendState.Find(p => { return p.orderId == order.Id; });
                        //如果该订单发送成功
                        if (orderStat != null && orderStat.Success)
                        {
                            // Copies eight fields into a new Bill_orders for the SMS service;
                            // every other field keeps its default.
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
                // The SMS service is called only when at least one order qualified. Otherwise the
                // no-data message comes back, and the finished handler only logs it.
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
        /// <summary>
        /// 通过子订单号获取主订
        /// </summary>
        /// <param name="orderCode"></param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetChlidOrderCode(string orderCode)
        {
            return _batchProductSendItemService.GetChlidOrderCode(orderCode);

        }

        public IList<Bill_order> GetOrderList(string orderCode)
        {
            return _batchProductSendItemService.GetOrderList(orderCode);
        }

        public IList<Bill_orderProduct> GetOrderProduct(string OrderCode)
        {
            return _batchProductSendItemService.GetOrderProduct(OrderCode);
        }


    }
}
