/*
 * Runs the batch trade-rating dialog and its template pick and edit dialogs. Start loads display
 * rows for the given order ids, keeps the ids, and opens the modal view. TradeRate hands the
 * orders to the rating service, which reports back through progress and finish events subscribed
 * in the constructor. When rating finishes, the grid is refreshed and the orders are reloaded from
 * the stored ids, so that reminder SMS messages go out for the successfully rated ones.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.View;
using jalrero.OrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Jalrero.OrderCommon.SmsTmp;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.SmsTmp.IService;
using jalrero.OrderPrint.IPresenter;
namespace jalrero.OrderPrint.Presenter     //批量评价
{
    public class BatchTradeRatePresenter : IBatchTradeRatePresenter
    {
        /// <summary>
        /// Rating service; its events drive the progress bar and the final refresh.
        /// </summary>
        private readonly IBatchTradeRateService _batchTradeRateService;
        private readonly ISmsSendMessageService _smsSendMessageService;
        /// <summary>
        /// Ids from Start; the finish handler uses them to reload full order records for SMS
        /// sending.
        /// </summary>
        private IList<int> _orderIdList;
        #region view成员
        private BatchTradeRateView _batchTradeRateView;
        private SelectTradeRateTemplateView _selectTradeRateTemplateView;
        private EditTradeRateTemplateView _editTradeRateTemplateView;
        #endregion
        public BatchTradeRatePresenter(IBatchTradeRateService batchTradeRateService, ISmsSendMessageService smsSendMessageService)
        {
            _batchTradeRateService = batchTradeRateService;
            _smsSendMessageService = smsSendMessageService;
            _batchTradeRateService.TradeRateProgressChanged += new TradeRateProgressChanged(__batchTradeRateService_TradeRateProgressChanged);
            _batchTradeRateService.TradeRateFinished += new TradeRateFinished(__batchTradeRateService_TradeRateFinshed);
        }
        /// <summary>
        /// Each of the three views is created on first access with this presenter attached and then
        /// reused.
        /// </summary>
        private BatchTradeRateView View
        {
            get
            {
                if (_batchTradeRateView == null)
                {
                    _batchTradeRateView = new BatchTradeRateView()
                    {
                        Presenter = this
                    };
                }
                return _batchTradeRateView;
            }
        }
        private SelectTradeRateTemplateView SelectTradeRateTemplateView
        {
            get
            {
                if (_selectTradeRateTemplateView == null)
                {
                    _selectTradeRateTemplateView = new SelectTradeRateTemplateView()
                    {
                        Presenter = this
                    };
                }
                return _selectTradeRateTemplateView;
            }
        }
        private EditTradeRateTemplateView EditTradeRateTemplateView
        {
            get
            {
                if (_editTradeRateTemplateView == null)
                {
                    _editTradeRateTemplateView = new EditTradeRateTemplateView()
                    {
                        Presenter = this
                    };
                }
                return _editTradeRateTemplateView;
            }
        }
        /// <summary>
        /// 批量评价
        /// </summary>
        /// <param name="cannotTradeRateCount"></param>
        /// <param name="listOrderId"></param>
        public void Start(int cannotTradeRateCount, IList<int> listOrderId)
        {
            // The empty list assigned first is replaced at once by the service result.
            IList<BatchTradeRateViewEntity> orderList = new List<BatchTradeRateViewEntity>();
            orderList = _batchTradeRateService.GetListBatchTradeRateViewEntity(listOrderId);
            // Saved before the modal dialog opens, because the finish handler needs the ids while
            // the dialog is still showing.
            _orderIdList = listOrderId;
            this.View.BindView(cannotTradeRateCount, orderList);
            this.View.ShowDialog();
        }
        /// <summary>
        /// 获取所有的评价模板
        /// </summary>
        /// <returns></returns>
        public IList<Bill_appraiseTemplate> GetAllTemplate()
        {
            return _batchTradeRateService.GetAppraiseTemplate();
        }

        public void SaveTemplate(Bill_appraiseTemplate template)
        {
            _batchTradeRateService.SaveTemplate(template);
        }

        /// <summary>
        /// After deleting, the full template list is fetched again and rebound so the selection
        /// view no longer shows the deleted template.
        /// </summary>
        public void DeleteTemplateById(int templateId)
        {
            _batchTradeRateService.DeleteTemplateById(templateId);
            IList<Bill_appraiseTemplate> templateList = _batchTradeRateService.GetAppraiseTemplate();
            this.SelectTradeRateTemplateView.BindView(templateList);
        }
        //评价
        public void TradeRate(IList<Bill_order> listOrder, AppraiseLevelEnum level, string content)
        {
            // Resets the progress bar to 0 out of the order count and marks the view busy before
            // the service starts.
            this.View.InitialView("正在评价请稍候......", listOrder.Count, 0);
            this.View.IsTradeRate = true;
            _batchTradeRateService.TradeRate(listOrder, level, content);
        }
        //停止评价
        public void StopTradeRate()
        {
            // Only asks the service to stop; the busy flag is cleared by the finish handler.
            _batchTradeRateService.Stop();
        }
        //批量评价进度条反馈
        public void __batchTradeRateService_TradeRateProgressChanged(int curValue, string progressInfo)
        {
            this.View.SetProgress(curValue, progressInfo);
        }
        //批量评价结束后刷新界面
        public void __batchTradeRateService_TradeRateFinshed(List<TradeRateStateEntity> listTradeState)
        {
            this.View.IsTradeRate = false;
            this.View.RefreshOrderView(listTradeState);
            if (_orderIdList != null && _orderIdList.Count > 0)
            {
                // Orders are reloaded from storage by id instead of reusing the list passed to
                // TradeRate.
                IList<Bill_order> listOrder = _batchTradeRateService.GetBillOrder(_orderIdList);
                if (listOrder != null && listOrder.Count > 0)
                {
                    // Template type 3 is passed for the rating reminder.
                    string retMes = SendSmsMessage(listTradeState, listOrder, 3);
                    if (!string.IsNullOrEmpty(retMes))
                    {
                        // Only low balance and partial failure results are shown to the user; any
                        // other non-empty text, such as "无发送数据", is only logged.
                        if (retMes.Contains("短信余额不足") || retMes.Contains("部分好评提醒失败"))
                        {
                            this.View.ShowMessage(retMes);
                        }
                        else
                        {
                            Log.WriteLog(retMes);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 自动发送短信
        /// </summary>
        /// <param name="listSendState">发货结束状态</param>
        /// <param name="orderList">订单列表</param>
        /// <returns></returns>
        public string SendSmsMessage(List<TradeRateStateEntity> listSendState, IList<Bill_order> orderList, int templateType)
        {
            return DataConvert.ToString(ExcuteUseProgessBar.Excute("发送发货提醒短信", new ExcuteDelegate(SendSmsMessage), listSendState, orderList, templateType));
        }
        /// <summary>
        /// 自动发送短信
        /// </summary>
        /// <param name="parms"></param>
        /// <returns></returns>
        private object SendSmsMessage(params object[] parms)
        {
            string message = "";
            List<TradeRateStateEntity> listSendState = parms[0] as List<TradeRateStateEntity>;
            IList<Bill_order> orderList = parms[1] as IList<Bill_order>;
            int templateType = DataConvert.ToInt(parms[2]);
            if (orderList != null && orderList.Count > 0)
            {
                IList<Bill_orders> billOrderList = new List<Bill_orders>();
                foreach (Bill_order order in orderList)
                {
                    if (listSendState != null)
                    {
                        TradeRateStateEntity stateSuccess = listSendState.Find(delegate(TradeRateStateEntity p) { return p.orderId == order.Id; });
                        if (stateSuccess != null)
                        {
                            if (stateSuccess.Success)
                            {
                                Bill_orders billOrders = new Bill_orders();
                                billOrders.Ordercode = order.Ordercode;
                                billOrders.Receivermobile = order.Receivermobile;
                                billOrders.Buyernick = order.Buyernick;
                                billOrders.Logisticscompany = order.Logisticscompany;
                                billOrders.Logisticsno = order.Logisticsno;
                                billOrders.Shopid = order.Shopid;
                                billOrders.Deliverytime = order.Deliverytime;
                                billOrders.Receivername = order.Receivername;
                                billOrderList.Add(billOrders);
                            }
                        }
                    }
                    else
                    {
                        Bill_orders billOrders = new Bill_orders();
                        billOrders.Ordercode = order.Ordercode;
                        billOrders.Receivermobile = order.Receivermobile;
                        billOrders.Buyernick = order.Buyernick;
                        billOrders.Logisticscompany = order.Logisticscompany;
                        billOrders.Logisticsno = order.Logisticsno;
                        billOrders.Shopid = order.Shopid;
                        billOrders.Deliverytime = order.Deliverytime;
                        billOrders.Receivername = order.Receivername;
                        billOrderList.Add(billOrders);
                    }
                }
                // An empty recipient list skips the service call and returns "无发送数据".
                if (billOrderList != null && billOrderList.Count > 0)
                {
                    message = this._smsSendMessageService.SendSmsMessage(billOrderList, templateType);
                }
                else
                {
                    message = "无发送数据";
                }
            }
            else
            {
                message = "无发送数据";
            }
            return message;
        }
    }
}
