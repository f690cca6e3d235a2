/*
 * Mediates the batch trade-rating dialog and its template dialogs. It loads rating rows for the
 * given order ids, runs ratings through the injected service and manages saved rating templates.
 * The constructor subscribes to the service's progress and finish events, and each of the three
 * views is built lazily on first access with this presenter attached. TradeRate sets the progress
 * range from the order count and marks the view busy. The finish handler clears that mark and
 * refreshes the rows with the state returned for each order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.View;
using Renrafen.ToolBox.Common;

namespace jalrero.OrderSaleCount.Presenter
{
    public class BatchTradeRatePresenter : IBatchTradeRatePresenter
    {
        private IBatchTradeRateService _batchTradeRateService;
        private BatchTradeRateView _batchTradeRateView;
        private SelectTradeRateTemplateView _selectTradeRateTemplateView;
        private EditTradeRateTemplateView _editTradeRateTemplateView;
        public BatchTradeRatePresenter(IBatchTradeRateService batchTradeRateService)
        {
            this._batchTradeRateService = batchTradeRateService;
            // Subscribed once per presenter: progress events move the bar and the finish event
            // refreshes the rows.
            this._batchTradeRateService.TradeRateProgressChanged += new TradeRateProgressChanged(__batchTradeRateService_TradeRateProgressChanged);
            this._batchTradeRateService.TradeRateFinished += new TradeRateFinished(__batchTradeRateService_TradeRateFinshed);
        }
        private BatchTradeRateView View
        {
            get
            {
                if (this._batchTradeRateView == null)
                {
                    this._batchTradeRateView = new BatchTradeRateView();
                    this._batchTradeRateView.Presenter = this;
                }
                return this._batchTradeRateView;
            }
        }
        private SelectTradeRateTemplateView SelectTradeRateTemplateView
        {
            get
            {
                if (this._selectTradeRateTemplateView == null)
                {
                    this._selectTradeRateTemplateView = new SelectTradeRateTemplateView();
                    this._selectTradeRateTemplateView.Presenter = this;
                }
                return this._selectTradeRateTemplateView;
            }
        }
        private EditTradeRateTemplateView EditTradeRateTemplateView
        {
            get
            {
                if (this._editTradeRateTemplateView == null)
                {
                    this._editTradeRateTemplateView = new EditTradeRateTemplateView();
                    this._editTradeRateTemplateView.Presenter = this;
                }
                return this._editTradeRateTemplateView;
            }
        }
        public void Start(int cannotTradeRateCount,IList<int> listOrderId)
        {
            IList<BatchTradeRateViewEntity> listBatchTradeRateViewEntity = new List<BatchTradeRateViewEntity>();
            listBatchTradeRateViewEntity = _batchTradeRateService.GetListBatchTradeRateViewEntity(listOrderId);
            // The view receives cannotTradeRateCount alongside the rows, so the dialog gets both
            // the rateable rows and that count.
            View.BindView(cannotTradeRateCount, listBatchTradeRateViewEntity);
            View.ShowDialog();
        }
        public IList<Bill_appraiseTemplate> GetAllTemplate()
        {
            return _batchTradeRateService.GetAppraiseTemplate();
        }
        public void SaveTemplate(Bill_appraiseTemplate template)
        {
            this._batchTradeRateService.SaveTemplate(template);
        }
        public void DeleteTemplateById(int templateId)
        {
            this._batchTradeRateService.DeleteTemplateById(templateId);
            // After deletion the templates are reread and rebound, so the selection view shows the
            // list without the removed one. The property creates that view if it did not exist
            // yet.
            IList<Bill_appraiseTemplate> listAppraiseTemplate = _batchTradeRateService.GetAppraiseTemplate();
            this.SelectTradeRateTemplateView.BindView(listAppraiseTemplate);
        }
        public void TradeRate(IList<Bill_order> listOrder, AppraiseLevelEnum level, string content)
        {
            // The bar runs from 0 to listOrder.Count; for example, 5 orders give a 0–5 range for
            // the progress events to fill.
            View.InitialView("正在评价请稍候......", listOrder.Count, 0);
            View.IsTradeRate = true;
            this._batchTradeRateService.TradeRate(listOrder, level, content);
        }
        public void StopTradeRate()
        {
            this._batchTradeRateService.Stop();
        }
        public void __batchTradeRateService_TradeRateProgressChanged(int curValue, string progressInfo)
        {
            View.SetProgress(curValue, progressInfo);
        }
        public void __batchTradeRateService_TradeRateFinshed(List<TradeRateStateEntity> listTradeState)
        {
            // IsTradeRate is reset before the rows are refreshed, which ends the busy state set in
            // TradeRate.
            View.IsTradeRate = false;
            View.RefreshOrderView(listTradeState);
        }
    }
}
