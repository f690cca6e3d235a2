/*
 * Presenter for the batch-rating dialog and its two template dialogs, each of which is created on
 * first use. Start loads display entities for the given order ids and shows the rating dialog
 * modally. TradeRate resets the progress bar and hands the orders, level and content to the rating
 * service. The service's progress and finished events then update the dialog. The template methods
 * pass through to the service, and a delete also refreshes the template list view.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.TalvoVia.DbEntity;
using jalrero.TalvoVia.IPresenter;
using jalrero.TalvoVia.IService;
using jalrero.TalvoVia.View;
using Renrafen.ToolBox.Common;

namespace jalrero.TalvoVia.Presenter
{
    /// <summary>
    /// 批量做评价视图
    /// </summary>
    public class BatchTradeRatePresenter : IBatchTradeRatePresenter
    {
        private IBatchTradeRateService _batchTradeRateService = null;
        private BatchTradeRateView _batchTradeRateView = null;
        private SelectTradeRateTemplateView _selectTradeRateTemplateView = null;
        private EditTradeRateTemplateView _editTradeRateTemplateView = null;

        #region Constructors
        public BatchTradeRatePresenter(IBatchTradeRateService batchTradeRateService)
        {
            _batchTradeRateService = batchTradeRateService;
            // Both handlers are attached once, at construction. Both write to the lazily created
            // rating view.
            _batchTradeRateService.TradeRateProgressChanged += new TradeRateProgressChanged(__batchTradeRateService_TradeRateProgressChanged);
            _batchTradeRateService.TradeRateFinished += new TradeRateFinished(__batchTradeRateService_TradeRateFinshed);
        }
        #endregion

        #region Properties

        private BatchTradeRateView View
        {
            get
            {
                if (_batchTradeRateView == null)
                {
                    // The rating view is created once and reused, so progress events and Start act
                    // on the same dialog.
                    _batchTradeRateView = new BatchTradeRateView() { Presenter = this };

                }
                return _batchTradeRateView;
            }
        }

        /// <summary>
        /// 评价模板列表界面
        /// </summary>
        private SelectTradeRateTemplateView SelectTradeRateTemplateView
        {
            get
            {
                if (_selectTradeRateTemplateView == null)
                {
                    // The template list view is created once. DeleteTemplateById rebinds it, and
                    // it is created at that point if it does not yet exist.
                    _selectTradeRateTemplateView = new SelectTradeRateTemplateView() { Presenter = this };
                }
                return _selectTradeRateTemplateView;
            }
        }

        /// <summary>
        /// 评价模板编辑界面
        /// </summary>
        private EditTradeRateTemplateView EditTradeRateTemplateView
        {
            get
            {
                if (_editTradeRateTemplateView == null)
                {
                    _editTradeRateTemplateView = new EditTradeRateTemplateView() { Presenter = this };
                }
                return _editTradeRateTemplateView;
            }
        }
        #endregion

        /// <summary>
        /// Entry function that skip to this view
        /// </summary>
        public void Start(int cannotTradeRateCount, IList<int> listOrderId)
        {
            // The empty list is replaced at once by the service's result for the given ids.
            IList<BatchTradeRateViewEntity> listBatchTradeRateView = new List<BatchTradeRateViewEntity>();
            listBatchTradeRateView = _batchTradeRateService.GetListBatchTradeRateViewEntity(listOrderId);
            // The count of orders that cannot be rated is bound along with the rateable entries.
            View.BindView(cannotTradeRateCount, listBatchTradeRateView);

            View.ShowDialog();

        }
        /// <summary>
        /// 获取评价模板
        /// </summary>
        public IList<Bill_appraiseTemplate> GetAllTemplate()
        {
            return _batchTradeRateService.GetAppraiseTemplate();
        }
        /// <summary>
        /// 保存或修改评价模板
        /// </summary>
        /// <param name="template"></param>
        public void SaveTemplate(Bill_appraiseTemplate template)
        {
            _batchTradeRateService.SaveTemplate(template);
        }
        /// <summary>
        /// 根据模板Id删除评价模板
        /// </summary>
        /// <param name="templateId"></param>
        public void DeleteTemplateById(int templateId)
        {
            _batchTradeRateService.DeleteTemplateById(templateId);
            // After the delete, the whole template list is reloaded and rebound so that the list
            // view no longer shows the removed template.
            IList<Bill_appraiseTemplate> list = _batchTradeRateService.GetAppraiseTemplate();
            SelectTradeRateTemplateView.BindView(list);
        }
        /// <summary>
        /// 批量做评价
        /// </summary>
        /// <param name="listOrder"></param>
        /// <param name="level"></param>
        /// <param name="content"></param>
        public void TradeRate(IList<Bill_order> listOrder, AppraiseLevelEnum level, string content)
        {
            // This sets the progress maximum to the number of orders being rated and the value to
            // 0.
            View.InitialView("正在评价请稍候......", listOrder.Count, 0);
            View.IsTradeRate = true;
            _batchTradeRateService.TradeRate(listOrder, level, content);
        }
        /// <summary>
        /// 停止线程
        /// </summary>
        public void StopTradeRate()
        {
            // Only the service is told to stop here. IsTradeRate stays set until the finished
            // handler clears it.
            _batchTradeRateService.Stop();
        }
        public void __batchTradeRateService_TradeRateProgressChanged(int curValue, string progressInfo)
        {
            View.SetProgress(curValue, progressInfo);
        }
        public void __batchTradeRateService_TradeRateFinshed(List<TradeRateStateEntity> listTradeState)
        {
            // The rating flag is cleared before the per-order results are shown.
            View.IsTradeRate = false;
            View.RefreshOrderView(listTradeState);
        }
    }
}
