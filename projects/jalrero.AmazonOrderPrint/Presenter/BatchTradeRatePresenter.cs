/*
 * Runs batch buyer reviews. Start loads review rows for the chosen order ids, remembers those ids
 * and shows BatchTradeRateView. TradeRate hands the orders to IBatchTradeRateService, and the
 * service's progress and finished events, subscribed in the constructor, update that view. When a
 * run finishes, the orders are reloaded by the remembered ids and review-reminder texts are sent
 * for those whose review succeeded. The same presenter serves the template selection and edit
 * views, which are created lazily and given this presenter, while template saving and deletion
 * pass through to the service.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IPresenter;
using jalrero.AmazonOrderPrint.IService;
using jalrero.AmazonOrderPrint.View;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.SmsTmp.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.AmazonOrderPrint.Presenter
{
    public class BatchTradeRatePresenter : IBatchTradeRatePresenter, IPresenterBase
    {
        #region 属性

        /// <summary>
        /// Set by Start and read by the finished handler to reload orders. While it is null, no
        /// texts are sent.
        /// </summary>
        private IList<int> _orderIdList;
        private IBatchTradeRateService _batchTradeRateService;
        ///  短信服务
        private ISmsSendMessageService _smsSendMessageService;
        #endregion
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="batchTradeRateService">批量追评的业务窗体展示实现集合</param>
        /// <param name="smsSendMessageService">短信服务</param>
        public BatchTradeRatePresenter(IBatchTradeRateService batchTradeRateService, ISmsSendMessageService smsSendMessageService)
        {
            _batchTradeRateService = batchTradeRateService;
            _smsSendMessageService = smsSendMessageService;
            // Handlers are attached once per presenter, and run completion reaches the view only
            // through these events.
            _batchTradeRateService.TradeRateProgressChanged += this.__batchTradeRateService_TradeRateProgressChanged;
            _batchTradeRateService.TradeRateFinished += this.__batchTradeRateService_TradeRateFinshed;
        }
        /// <summary>
        /// 追评界面
        /// </summary>
        private BatchTradeRateView _batchTradeRateView;

        /// <summary>
        /// 追评界面
        /// </summary>
        private BatchTradeRateView View
        {
            get
            {
                // The view is built once and reused, and the back-reference is set before it is
                // first shown.
                if (_batchTradeRateView == null)
                {
                    _batchTradeRateView = new BatchTradeRateView();
                    _batchTradeRateView.Presenter = this;
                }
                return _batchTradeRateView;
            }
        }
        /// <summary>
        /// 追评方式模板选择界面
        /// </summary>
        private SelectTradeRateTemplateView _selectTradeRateTemplateView;
        private EditTradeRateTemplateView _editTradeRateTemplateView;

        /// <summary>
        /// 追评方式模板选择界面
        /// </summary>
        private SelectTradeRateTemplateView SelectTradeRateTemplateView
        {
            get
            {
                if (_selectTradeRateTemplateView == null)
                {
                    _selectTradeRateTemplateView = new SelectTradeRateTemplateView();
                    _selectTradeRateTemplateView.Presenter = this;
                }
                return _selectTradeRateTemplateView;
            }
        }

        /// <summary>
        /// 追评方式模板编辑界面
        /// </summary>
        private EditTradeRateTemplateView EditTradeRateTemplateView
        {
            get
            {
                if (_editTradeRateTemplateView == null)
                {
                    _editTradeRateTemplateView = new EditTradeRateTemplateView();
                    _editTradeRateTemplateView.Presenter = this;
                }
                return _editTradeRateTemplateView;
            }
        }
        /// <summary>
        /// 开始追评
        /// </summary>
        public void Start(int cannotTradeRateCount, IList<int> listOrderId)
        {
            // The empty list created here is replaced at once by the service result.
            IList<BatchTradeRateViewEntity> batchTradeRateViewEntityList=new List<BatchTradeRateViewEntity>();
            batchTradeRateViewEntityList = _batchTradeRateService.GetListBatchTradeRateViewEntity(listOrderId);

            // Stored for the finished handler, which reloads orders from these ids instead of
            // using the rows bound here.
            _orderIdList = listOrderId;

            View.BindView(cannotTradeRateCount, batchTradeRateViewEntityList);
            View.ShowDialog();
        }
        /// <summary>
        /// 获取所有追评方式模板
        /// </summary>
        /// <returns>友评方式模板列表</returns>
        public IList<Bill_appraiseTemplate> GetAllTemplate()
        {
            return _batchTradeRateService.GetAppraiseTemplate();
        }
        /// <summary>
        /// 保存追评方式模板
        /// </summary>
        /// <param name="template"></param>
        public void SaveTemplate(Bill_appraiseTemplate template)
        {
            _batchTradeRateService.SaveTemplate(template);
        }

        /// <summary>
        /// 删除追评方式模板
        /// </summary>
        /// <param name="templateId">追评方式Id</param>
        public void DeleteTemplateById(int templateId)
        {
            // After a delete, the full template list is reloaded and rebound so the selection view
            // drops the removed template. Reading the property creates that view if it does not
            // exist yet.
            _batchTradeRateService.DeleteTemplateById(templateId);
            IList<Bill_appraiseTemplate> templates = _batchTradeRateService.GetAppraiseTemplate();
            SelectTradeRateTemplateView.BindView(templates);
        }

        /// <summary>
        /// 批量追评
        /// </summary>
        /// <param name="listOrder">追评订单集合</param>
        /// <param name="level">追评模型</param>
        /// <param name="content">追评内容</param>
        public void TradeRate(IList<Bill_order> listOrder, AppraiseLevelEnum level, string content)
        {
            // The view is prepared with the order count and marked busy before the service starts.
            // IsTradeRate is cleared only in the finished handler.
            View.InitialView("正在评价请稍候......", listOrder.Count, 0);
            View.IsTradeRate = true;
            _batchTradeRateService.TradeRate(listOrder, level, content);
        }
        /// <summary>
        /// 停止追评
        /// </summary>
        public void StopTradeRate()
        {
            // This only asks the service to stop; the busy flag is left for TradeRateFinished to
            // clear.
            _batchTradeRateService.Stop();
        }

        /// <summary>
        /// 追评（普通订单）进度
        /// </summary>
        /// <param name="curValue">当前的订单数</param>
        /// <param name="progressInfo">进度条文本描述</param>
        public void __batchTradeRateService_TradeRateProgressChanged(int curValue, string progressInfo)
        {
            // Updates only the main review view, not the template views.
            View.SetProgress(curValue, progressInfo);
        }
        /// <summary>
        /// 批量追评后执行好评提醒短信发送
        /// </summary>
        /// <param name="listTradeState">批量追评订单结果集</param>
        public void __batchTradeRateService_TradeRateFinshed(List<TradeRateStateEntity> listTradeState)
        {
            // The view is refreshed with the per-order results before any texts are attempted.
            View.IsTradeRate = false;
            View.RefreshOrderView(listTradeState);
            // If Start supplied no ids, or no orders are found for them, nothing is sent and
            // nothing is logged.
            if (_orderIdList != null && _orderIdList.Count > 0)
            {
                IList<Bill_order> orderList = _batchTradeRateService.GetBillOrder(_orderIdList);
                if (orderList != null && orderList.Count > 0)
                {
                    // Template type 3 is passed straight through to the SMS service.
                    string returnValue = SendSmsMessage(listTradeState, orderList, 3);
                    if (!string.IsNullOrEmpty(returnValue))
                    {
                        // Low balance and partial failure results are shown to the user. Other
                        // non-empty results, including the no-data text, go only to the log, and
                        // an empty result does neither.
                        if (returnValue.Contains("短信余额不足") || returnValue.Contains("部分好评提醒失败"))
                        {
                            View.ShowMessage(returnValue);
                            return;
                        }
                        else
                        {
                            Log.WriteLog(returnValue);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 发送好评提醒短信
        /// </summary>
        /// <param name="listSendState">批量追评订单结果集</param>
        /// <param name="orderList">批量追评订单集合</param>
        /// <param name="templateType">模板类型</param>
        private string SendSmsMessage(List<TradeRateStateEntity> listSendState, IList<Bill_order> orderList, int templateType)
        {
            // Hands the params overload and the three arguments, in the order it unpacks them, to
            // the progress runner, and converts its object result to a string. The caption stays
            // the same whatever templateType is.
            return DataConvert.ToString(ExcuteUseProgessBar.Excute("发送好评提醒短信",SendSmsMessage, listSendState, orderList, templateType));
        }

        /// <summary>
        /// 拼接信息发送
        /// </summary>
        /// <param name="parms">参数集合</param>
        /// <returns></returns>
        private object SendSmsMessage(params object[] parms)
        {
            string retutnInfo = "";

            // The as casts turn an argument of the wrong type into null. A null state list texts
            // every order, and a null order list gives the no-data text.
            List<TradeRateStateEntity> listSendState = parms[0] as List<TradeRateStateEntity>;
            IList<Bill_order> orderList = parms[1] as IList<Bill_order>;
            int templateType = DataConvert.ToInt(parms[2]);

            if (orderList != null && orderList.Count > 0)
            {
                IList<Bill_orders> billOrders = new List<Bill_orders>();
                foreach (Bill_order order in orderList)
                {
                    // With no state list, every order gets a text. With a state list (even an empty
                    // one, after a stop before the first order), only orders
                    // whose review succeeded get one.
                    if (listSendState != null)
                    {
                        TradeRateStateEntity stateEntity = listSendState.Find(p => p.orderId == order.Id);
                        // Example: results of A succeeded, B failed and C absent give a text only
                        // for A.
                        if (stateEntity != null && stateEntity.Success)
                        {
                            // Only these eight order fields are passed to the SMS service.
                            Bill_orders b = new Bill_orders();
                            b.Ordercode = order.Ordercode;
                            b.Receivermobile = order.Receivermobile;
                            b.Buyernick = order.Buyernick;
                            b.Logisticscompany = order.Logisticscompany;
                            b.Logisticsno = order.Logisticsno;
                            b.Shopid = order.Shopid;
                            b.Deliverytime = order.Deliverytime;
                            b.Receivername = order.Receivername;
                            billOrders.Add(b);
                        }
                    }
                    else
                    {
                        Bill_orders b = new Bill_orders();
                        b.Ordercode = order.Ordercode;
                        b.Receivermobile = order.Receivermobile;
                        b.Buyernick = order.Buyernick;
                        b.Logisticscompany = order.Logisticscompany;
                        b.Logisticsno = order.Logisticsno;
                        b.Shopid = order.Shopid;
                        b.Deliverytime = order.Deliverytime;
                        b.Receivername = order.Receivername;
                        billOrders.Add(b);
                    }

                }
                // If no review succeeded, the SMS service is not called and the no-data text is
                // returned, which the finished handler then logs.
                if (billOrders != null && billOrders.Count > 0)
                {
                    retutnInfo = _smsSendMessageService.SendSmsMessage(billOrders, templateType);
                }
                else
                {
                    retutnInfo = "无发送数据";
                }
            }
            else
            {
                retutnInfo = "无发送数据";
            }
            return retutnInfo;
        }
    }
}
