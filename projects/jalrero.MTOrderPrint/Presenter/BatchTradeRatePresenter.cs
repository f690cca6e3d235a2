/*
 * Runs batch rating of orders in a modal dialog. Start loads view entities for the given order ids
 * through the service, binds them with the count of orders that cannot be rated, and shows the
 * dialog. TradeRate marks the view busy and hands the orders to the service. The service reports
 * back through two events subscribed in the constructor: the progress handler updates the progress
 * display, and the finished handler clears the busy flag and refreshes each order's result.
 * Template calls pass through to the service, and the three views are each created on first access
 * with this presenter attached.
 */
using System.Windows.Forms;
using jalrero.MTOrderPrint.IPresenter;
using jalrero.MTOrderPrint.IService;
using jalrero.MTOrderPrint.View;
using System;
using System.Collections.Generic;
using jalrero.MTOrderPrint.DbEntity;

namespace jalrero.MTOrderPrint.Presenter
{
    public class BatchTradeRatePresenter : IBatchTradeRatePresenter
    {
        private IBatchTradeRateService _batchTradeRateService;
        private BatchTradeRateView _batchTradeRateView;
        //选择模板
        private SelectTradeRateTemplateView _selectTradeRateTemplateView;
        //编辑模板
        private EditTradeRateTemplateView _editTradeRateTemplateView;

        public BatchTradeRatePresenter(IBatchTradeRateService batchTradeRateService)
        {
            _batchTradeRateService = batchTradeRateService;
            // Both handlers are subscribed once per presenter, and nothing here unsubscribes them.
            _batchTradeRateService.TradeRateProgressChanged += __batchTradeRateService_TradeRateProgressChanged;
            _batchTradeRateService.TradeRateFinished += __batchTradeRateService_TradeRateFinshed;
        }

        /// <summary>
        /// Built on first access and kept for the life of the presenter.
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

        /// <summary>
        /// Lazily built template picker; DeleteTemplateById rebinds it after a delete.
        /// </summary>
        private SelectTradeRateTemplateView SelectTradeRateTemplateView
        {
            get
            {
                if(_selectTradeRateTemplateView == null)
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
                if(_editTradeRateTemplateView == null)
                {
                    _editTradeRateTemplateView = new EditTradeRateTemplateView()
                    {
                        Presenter = this
                    };
                }
                return _editTradeRateTemplateView;
            }
        }

        public void Start(int cannotTradeRateCount, IList<int> listOrderId)
        {
            IList<BatchTradeRateViewEntity> batchTradeRateViewEntity = new List<BatchTradeRateViewEntity>();
            // The service result replaces the empty list created above.
            batchTradeRateViewEntity = _batchTradeRateService.GetListBatchTradeRateViewEntity(listOrderId);
            View.BindView(cannotTradeRateCount, batchTradeRateViewEntity);
            View.ShowDialog();
        }

        public IList<Bill_appraiseTemplate> GetAllTemplate()
        {
            return _batchTradeRateService.GetAppraiseTemplate();
        }

        public void SaveTemplate(Bill_appraiseTemplate template)
        {
            _batchTradeRateService.SaveTemplate(template);
        }

        /// <summary>
        /// After the delete, all templates are reloaded and rebound so the picker no longer lists
        /// the removed one.
        /// </summary>
        public void DeleteTemplateById(int templateId)
        {
            _batchTradeRateService.DeleteTemplateById(templateId);
            IList<Bill_appraiseTemplate> listTemplate = _batchTradeRateService.GetAppraiseTemplate();
            SelectTradeRateTemplateView.BindView(listTemplate);
        }

        public void TradeRate(IList<Bill_order> listOrder, AppraiseLevelEnum level, string content)
        {
            // The view gets a wait message, the order count and a starting value of 0.
            View.InitialView("正在评价请稍候......", listOrder.Count, 0);
            // Stays true until the finished handler clears it.
            View.IsTradeRate = true;
            _batchTradeRateService.TradeRate(listOrder, level, content);
        }

        /// <summary>
        /// Only forwards the stop request to the service.
        /// </summary>
        public void StopTradeRate()
        {
            _batchTradeRateService.Stop();
        }

        #region 事件
        public void __batchTradeRateService_TradeRateProgressChanged(int curValue,string progressInfo)
        {
            View.SetProgress(curValue, progressInfo);
        }

        /// <summary>
        /// The busy flag is cleared before the per-order results are shown.
        /// </summary>
        public void __batchTradeRateService_TradeRateFinshed(List<TradeRateStateEntity> listTradeState)
        {
            View.IsTradeRate = false;
            View.RefreshOrderView(listTradeState);
        }
        #endregion
    }
}
