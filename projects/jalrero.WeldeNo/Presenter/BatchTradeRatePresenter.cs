/*
 * Drives the batch rating dialog and its two template dialogs over the batch rate service. The
 * constructor subscribes to the service's progress and finished events. These update the progress
 * display and, at the end, clear the rating flag and refresh the order rows. Start loads display
 * rows for the given order ids and shows the rating dialog modally. TradeRate puts the dialog into
 * rating mode and hands the orders, level and text to the service. Template reads, saves and
 * deletes go straight to the service.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

using jalrero.WeldeNo.IService;
using jalrero.WeldeNo.IView;
using jalrero.WeldeNo.View;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.Common;
using jalrero.WeldeNo.IPresenter;

namespace jalrero.WeldeNo.Presenter
{
    public class BatchTradeRatePresenter : IBatchTradeRatePresenter
    {
        #region 成员变量
        IBatchTradeRateService _batchTradeRateService;
        BatchTradeRateView _batchTradeRateView;
        SelectTradeRateTemplateView _selectTradeRateTemplateView;
        EditTradeRateTemplateView _editTradeRateTemplateView;
        #endregion

        #region 构造函数
        public BatchTradeRatePresenter(IBatchTradeRateService batchTradeRateService)
        {

            _batchTradeRateService = batchTradeRateService;
            // 进度条变化回调
            _batchTradeRateService.TradeRateProgressChanged += new TradeRateProgressChanged(__batchTradeRateService_TradeRateProgressChanged);
            // 评价完成后回调 刷新界面
            _batchTradeRateService.TradeRateFinished += new TradeRateFinished(__batchTradeRateService_TradeRateFinshed);
        }

        #endregion

        #region IBatchTradeRatePresenter 成员

        //订单评价
        private BatchTradeRateView View
        {
            get
            {
                // Each of the three dialogs is created on first use, given this presenter, and
                // reused for every later call.
                if (_batchTradeRateView == null)
                {
                    _batchTradeRateView = new BatchTradeRateView();
                    _batchTradeRateView.Presenter = this;
                }
                return _batchTradeRateView;
            }
        }

        //切换检验模板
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

        //编辑模板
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

        public void Start(int cannotTradeRateCount, IList<int> listOrderId)
        {
            IList<BatchTradeRateViewEntity> orderList = new List<BatchTradeRateViewEntity>();
            // Display rows come from the service for the given ids. The count of orders that
            // cannot be rated is bound alongside them before the modal dialog opens.
            orderList = _batchTradeRateService.GetListBatchTradeRateViewEntity(listOrderId);
            this.View.BindView(cannotTradeRateCount, orderList);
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
        public void DeleteTemplateById(int templateId)
        {
            _batchTradeRateService.DeleteTemplateById(templateId);
            // After a delete, the template list is read again and rebound to the template
            // selection dialog, so the removed entry no longer shows.
            IList<Bill_appraiseTemplate> templateList = _batchTradeRateService.GetAppraiseTemplate();
            SelectTradeRateTemplateView.BindView(templateList);
        }

        //评价开始
        public void TradeRate(IList<Bill_order> listOrder, AppraiseLevelEnum level, string content)
        {
            // The dialog is reset and flagged as rating before the service starts, so it is in
            // rating mode when the first callback arrives.
            this.View.InitialView("正在评价请稍候......", listOrder.Count, 0);
            this.View.IsTradeRate = true;
            _batchTradeRateService.TradeRate(listOrder, level, content);
        }

        //停止评价
        public void StopTradeRate()
        {
            // IsTradeRate is left set here; only the finished callback clears it.
            _batchTradeRateService.Stop();
        }

        //设置进度条
        public void __batchTradeRateService_TradeRateProgressChanged(int curValue, string progressInfo)
        {
            // Passes progress values from the service to the rating dialog.
            this.View.SetProgress(curValue, progressInfo);
        }

        //评价反馈
        public void __batchTradeRateService_TradeRateFinshed(List<TradeRateStateEntity> listTradeState)
        {
            this.View.IsTradeRate = false;
            this.View.RefreshOrderView(listTradeState);
        }

        #endregion
    }
}
