/*
 * Runs the batch rating dialog. Start loads view rows for the given order ids from the service,
 * binds them together with the count of orders that cannot be rated, and shows the view modally.
 * TradeRate starts the rating, and the service reports back through progress and finished events
 * that update the same view, which is created on first use. Template listing, saving and deleting
 * pass through to the service; deleting also rebinds the template-selection view with the
 * refreshed list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.KSOrderPrint.IPresenter;
using jalrero.KSOrderPrint.View;
using jalrero.KSOrderPrint.IService;
using jalrero.KSOrderPrint.DbEntity;

using Renrafen.ToolBox.Tool;

namespace jalrero.KSOrderPrint.Presenter
{
    public class BatchTradeRatePresenter : IBatchTradeRatePresenter
    {
        private IBatchTradeRateService _batchTradeRateService;
        private BatchTradeRateView _batchTradeRateView;
        private SelectTradeRateTemplateView _selectTradeRateTemplateView;
        private EditTradeRateTemplateView _editTradeRateTemplateView;

        /// <summary>
        /// The event subscriptions are made once here and are not removed anywhere in this class,
        /// so every rating run on this service reports to this presenter.
        /// </summary>
        public BatchTradeRatePresenter(IBatchTradeRateService batchTradeRateService)
        {
            _batchTradeRateService = batchTradeRateService;
            //绑定处理器类
            _batchTradeRateService.TradeRateProgressChanged += new TradeRateProgressChanged(__batchTradeRateService_TradeRateProgressChanged);
            _batchTradeRateService.TradeRateFinished += new TradeRateFinished(__batchTradeRateService_TradeRateFinshed);
        }

        /// <summary>
        /// 批量评价窗体 属性
        /// </summary>
        private BatchTradeRateView View
        {
            get
            {
                // Created on first access and reused, so Start, TradeRate and both event handlers
                // share one dialog.
                if (_batchTradeRateView == null)
                {
                    _batchTradeRateView = new BatchTradeRateView() { Presenter = this };
                }

                return _batchTradeRateView;
            }
        }

        /// <summary>
        /// 选择评价模板窗体 属性
        /// </summary>
        private SelectTradeRateTemplateView SelectTradeRateTemplateView
        {
            get
            {
                // Kept after first creation, so the rebinding in DeleteTemplateById reaches the
                // same instance this property returned earlier.
                if (_selectTradeRateTemplateView == null)
                {
                    _selectTradeRateTemplateView = new SelectTradeRateTemplateView() { Presenter = this };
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
                    _editTradeRateTemplateView = new EditTradeRateTemplateView() { Presenter = this };
                }

                return _editTradeRateTemplateView;
            }
        }

        /// <summary>
        /// 启动批量评价功能
        /// </summary>
        public void Start(int cannotTradeRateCount, IList<int> listOrderId)
        {
            IList<BatchTradeRateViewEntity> listBatchTradeRateViewEntity = new List<BatchTradeRateViewEntity>();

            //从数据库查询组装BatchTradeRateViewEntity
            listBatchTradeRateViewEntity = _batchTradeRateService.GetListBatchTradeRateViewEntity(listOrderId);

            //绑定界面
            View.BindView(cannotTradeRateCount, listBatchTradeRateViewEntity);

            //显示界面
            View.ShowDialog();
        }

        /// <summary>
        /// 获取评价模版
        /// </summary>
        public IList<Bill_appraiseTemplate> GetAllTemplate()
        {
            return _batchTradeRateService.GetAppraiseTemplate();
        }

        /// <summary>
        /// 保存评价模版
        /// </summary>
        /// <param name="template"></param>
        public void SaveTemplate(Bill_appraiseTemplate template)
        {
            _batchTradeRateService.SaveTemplate(template);
        }

        /// <summary>
        /// 删除评价模版
        /// </summary>
        /// <param name="templateId"></param>
        public void DeleteTemplateById(int templateId)
        {
            _batchTradeRateService.DeleteTemplateById(templateId);

            //删除后刷新绑定的评价模板列表
            IList<Bill_appraiseTemplate> listTemplate = _batchTradeRateService.GetAppraiseTemplate();
            // Rebinding with the list read after the delete keeps the selection view from still
            // showing the removed template.
            SelectTradeRateTemplateView.BindView(listTemplate);
        }

        /// <summary>
        /// 评价
        /// </summary>
        /// <param name="listOrder"></param>
        public void TradeRate(IList<Bill_order> listOrder, AppraiseLevelEnum level, string content)
        {
            // Resets the progress display with the order count and 0 before the service raises
            // progress events.
            View.InitialView("正在评价请稍候......", listOrder.Count, 0);
            View.IsTradeRate = true;
            _batchTradeRateService.TradeRate(listOrder, level, content);
        }

        /// <summary>
        /// 停止评价
        /// </summary>
        public void StopTradeRate()
        {
            // IsTradeRate is not cleared here; only the finished handler resets it.
            _batchTradeRateService.Stop();
        }

        /// <summary>
        /// 系统评价进度条显示
        /// </summary>
        /// <param name="curValue"></param>
        /// <param name="progressInfo"></param>
        public void __batchTradeRateService_TradeRateProgressChanged(int curValue, string progressInfo)
        {
            View.SetProgress(curValue, progressInfo);
        }

        /// <summary>
        /// 系统评价完成
        /// </summary>
        /// <param name="listTradeState"></param>
        public void __batchTradeRateService_TradeRateFinshed(List<TradeRateStateEntity> listTradeState)
        {
            //更新界面状态
            View.IsTradeRate = false;

            //刷新订单列表
            View.RefreshOrderView(listTradeState);
        }
    }
}
