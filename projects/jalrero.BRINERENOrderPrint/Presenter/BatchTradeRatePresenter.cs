/*
 * Runs the batch rating dialog and its two template dialogs from one presenter. Start loads view
 * entities for the given order ids and shows the main dialog modally. TradeRate resets the
 * progress display and passes the orders, level and content to the rating service. That service's
 * progress and finished events, subscribed in the constructor, update the same view. The template
 * methods read, save and delete rating templates through the same service and refresh the
 * selection dialog after a delete.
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

namespace jalrero.BRINERENOrderPrint.Presenter
{
    public class BatchTradeRatePresenter : IBatchTradeRatePresenter, IPresenterBase
    {
        IBatchTradeRateService _batchTradeRateService;
        BatchTradeRateView _batchTradeRateView;
        SelectTradeRateTemplateView _selectTradeRateTemplateView;
        EditTradeRateTemplateView _editTradeRateTemplateView;

        public BatchTradeRatePresenter(IBatchTradeRateService batchTradeRateService)
        {
            _batchTradeRateService = batchTradeRateService;
            // Subscribed once per presenter, so every rating run of this service reports to this
            // instance's view.
            _batchTradeRateService.TradeRateProgressChanged += new TradeRateProgressChanged(__batchTradeRateService_TradeRateProgressChanged);
            _batchTradeRateService.TradeRateFinished += new TradeRateFinished(__batchTradeRateService_TradeRateFinshed);
        }

        /// <summary>
        /// Each of the three views is built on first use with a reference back to this presenter
        /// and is reused afterwards.
        /// </summary>
        BatchTradeRateView View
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

        SelectTradeRateTemplateView SelectTradeRateTemplateView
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

        EditTradeRateTemplateView EditTradeRateTemplateView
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
        /// 开始加载评价综合的查看窗体
        /// </summary>
        /// <param name="cannotTradeRateCount">不可评价的订单数量</param>
        /// <param name="listOrderId">可以评价订单的Id</param>
        public void Start(int cannotTradeRateCount, IList<int> listOrderId)
        {
            IList<BatchTradeRateViewEntity> tradeRateList = new List<BatchTradeRateViewEntity>();
            // The entities are built by the service from the ids. The count of orders that cannot
            // be rated is only passed on for display.
            tradeRateList = _batchTradeRateService.GetListBatchTradeRateViewEntity(listOrderId);
            View.BindView(cannotTradeRateCount, tradeRateList);
            // ShowDialog is modal, so Start returns only after the dialog closes.
            View.ShowDialog();
        }

        /// <summary>
        /// 获取评价模板
        /// </summary>
        /// <returns></returns>
        public IList<Bill_appraiseTemplate> GetAllTemplate()
        {
            return _batchTradeRateService.GetAppraiseTemplate();
        }

        /// <summary>
        /// 保存模板
        /// </summary>
        /// <param name="template"></param>
        public void SaveTemplate(Bill_appraiseTemplate template)
        {
            _batchTradeRateService.SaveTemplate(template);
        }

        /// <summary>
        /// 删除模板
        /// </summary>
        /// <param name="templateId"></param>
        public void DeleteTemplateById(int templateId)
        {
            // The list is reloaded after the delete so the selection dialog drops the removed
            // template. Reading the property creates that dialog if it was not built yet.
            _batchTradeRateService.DeleteTemplateById(templateId);
            IList<Bill_appraiseTemplate> list = _batchTradeRateService.GetAppraiseTemplate();
            SelectTradeRateTemplateView.BindView(list);
        }

        /// <summary>
        /// 评价
        /// </summary>
        /// <param name="listOrder"></param>
        public void TradeRate(IList<Bill_order> listOrder, AppraiseLevelEnum level, string content)
        {
            // Resets the progress display with the order count and a start of zero. The flag set
            // next stays on until the finished handler clears it.
            View.InitialView("正在评价请稍候......", listOrder.Count, 0);
            View.IsTradeRate = true;
            _batchTradeRateService.TradeRate(listOrder, level, content);
        }

        /// <summary>
        /// 停止评价
        /// </summary>
        public void StopTradeRate()
        {
            // Only the service is told to stop. IsTradeRate stays set until the finished event
            // arrives.
            _batchTradeRateService.Stop();
        }

        /// <summary>
        /// 更新评价进度条状态
        /// </summary>
        /// <param name="curValue">更新时的位置</param>
        /// <param name="progressInfo">更新时的提示信息</param>
        public void __batchTradeRateService_TradeRateProgressChanged(int curValue, string progressInfo)
        {
            View.SetProgress(curValue, progressInfo);
        }

        /// <summary>
        /// 有订单评价状态时触发
        /// </summary>
        /// <param name="listTradeState"></param>
        public void __batchTradeRateService_TradeRateFinshed(List<TradeRateStateEntity> listTradeState)
        {
            // The flag is cleared before the refresh so the view shows the run as ended.
            View.IsTradeRate = false;
            View.RefreshOrderView(listTradeState);
        }
    }
}
