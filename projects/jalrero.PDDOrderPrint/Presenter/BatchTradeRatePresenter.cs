/*
 * Runs the batch review dialog and its template dialogs over one injected review service. Start
 * loads view entities for the given order ids and shows the batch dialog modally. TradeRate sets
 * up the progress display and starts the service; the service's progress and finished events,
 * wired in the constructor, drive the same dialog. Template calls pass through to the service,
 * except deletion, which also rebinds the select dialog with the reloaded list. Each dialog is
 * created on first use and linked back to this presenter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using jalrero.PDDOrderPrint.Common;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.IService;
using jalrero.PDDOrderPrint.View;

namespace jalrero.PDDOrderPrint.Presenter
{
    public class BatchTradeRatePresenter : IBatchTradeRatePresenter
    {
        /// <summary>
        /// 服务
        /// </summary>
        private IBatchTradeRateService _batchTradeRateService;

        /// <summary>
        /// 批量评价页面
        /// </summary>
        private BatchTradeRateView _batchTradeRateView;

        /// <summary>
        /// 选择评价页面
        /// </summary>
        private SelectTradeRateTemplateView _selectTradeRateTemplateView;

        /// <summary>
        /// 编辑评价页面
        /// </summary>
        private EditTradeRateTemplateView _editTradeRateTemplateView;

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="batchTradeRateService">批量评价服务</param>
        public BatchTradeRatePresenter(IBatchTradeRateService batchTradeRateService)
        {
            _batchTradeRateService = batchTradeRateService;
            // Both events are subscribed once per presenter, and their handlers reach the batch
            // dialog through View.
            _batchTradeRateService.TradeRateProgressChanged += new TradeRateProgressChanged(__batchTradeRateService_TradeRateProgressChanged);
            _batchTradeRateService.TradeRateFinished += new TradeRateFinished(__batchTradeRateService_TradeRateFinshed);
        }

        /// <summary>
        /// 批量评价页面
        /// </summary>
        private BatchTradeRateView View
        {
            get
            {
                // The dialog is created on first use with Presenter set so it can call back; the
                // same instance is reused after that.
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
        /// 选择评价页面
        /// </summary>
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

        /// <summary>
        /// 编辑评价页面
        /// </summary>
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
        /// 开始
        /// </summary>
        /// <param name="cannotTradeRateCount">无法评价数</param>
        /// <param name="listOrderId">订单列表</param>
        public void Start(int cannotTradeRateCount, IList<int> listOrderId)
        {
            IList<BatchTradeRateViewEntity> listBatchTradeRate = new List<BatchTradeRateViewEntity>();
            // The service result is what gets bound, together with the count of orders that cannot
            // be reviewed.
            listBatchTradeRate = _batchTradeRateService.GetListBatchTradeRateViewEntity(listOrderId);
            View.BindView(cannotTradeRateCount, listBatchTradeRate);
            // ShowDialog blocks until the dialog closes, so reviews started from it run inside
            // Start.
            View.ShowDialog();
        }

        /// <summary>
        /// 获得模板列表
        /// </summary>
        /// <returns>模板列表</returns>
        public IList<Bill_appraiseTemplate> GetAllTemplate()
        {
            return _batchTradeRateService.GetAppraiseTemplate();
        }

        /// <summary>
        /// 保存模板
        /// </summary>
        /// <param name="template">模板实体</param>
        public void SaveTemplate(Bill_appraiseTemplate template)
        {
            _batchTradeRateService.SaveTemplate(template);
        }


        /// <summary>
        /// 删除模板
        /// </summary>
        /// <param name="templateId">模板Id</param>
        public void DeleteTemplateById(int templateId)
        {
            _batchTradeRateService.DeleteTemplateById(templateId);
            // The list is reloaded after the delete so the select dialog no longer shows the
            // removed template. Going through SelectTradeRateTemplateView creates that dialog if
            // it was never opened.
            IList<Bill_appraiseTemplate> list = _batchTradeRateService.GetAppraiseTemplate();
            SelectTradeRateTemplateView.BindView(list);
        }

        /// <summary>
        /// 评价
        /// </summary>
        /// <param name="listOrder">订单列表</param>
        /// <param name="level">评价类型</param>
        /// <param name="content">评价内容</param>
        public void TradeRate(IList<Bill_order> listOrder, jalrero.PDDOrderPrint.DbEntity.AppraiseLevelEnum level, string content)
        {
            // The progress maximum is the order count; for example, 20 orders give a bar maximum
            // of 20.
            View.InitialView("正在评价请稍候......", listOrder.Count);
            // The flag is set before the service starts and is cleared in the finished handler.
            View.IsTradeRate = true;
            _batchTradeRateService.TradeRate(listOrder, level, content);
        }

        /// <summary>
        /// 停止
        /// </summary>
        public void StopTradeRate()
        {
            // Unlike StopSend in the shipping presenter, this leaves IsTradeRate set; only the
            // finished handler clears it.
            _batchTradeRateService.Stop();
        }

        /// <summary>
        /// 评价进度
        /// </summary>
        /// <param name="curValue">当前订单数</param>
        /// <param name="progressInfo">进度信息</param>
        public void __batchTradeRateService_TradeRateProgressChanged(int curValue, string progressInfo)
        {
            View.SetProgress(curValue, progressInfo);
        }

        /// <summary>
        /// 评价结束
        /// </summary>
        /// <param name="listTradeState">已经评价的订单信息</param>
        public void __batchTradeRateService_TradeRateFinshed(List<TradeRateStateEntity> listTradeState)
        {
            // The flag is cleared before the rows are redrawn from the per-order review states.
            View.IsTradeRate = false;
            View.RefreshOrderView(listTradeState);
        }
    }
}
