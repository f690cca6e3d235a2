/*
 * Presents the batch order-rating dialog along with its template picker and editor dialogs. Start
 * asks the rating service to turn order ids into view rows, binds them and shows the dialog
 * modally. TradeRate and StopTradeRate drive the service, which reports progress and completion
 * through events the constructor subscribes to. Template methods pass through to the same service,
 * and deleting a template rebinds the picker with the fresh list.
 */
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IPresenter;
using jalrero.DYDDOrderPrint.IService;
using jalrero.DYDDOrderPrint.View;
using System.Collections.Generic;
using System.Windows.Forms;

namespace jalrero.DYDDOrderPrint.Presenter
{

    /// <summary>
    /// 订单评价Presenter
    /// </summary>
    public class BatchTradeRatePresenter : IBatchTradeRatePresenter
    {

        private IBatchTradeRateService _batchTradeRateService;
        private BatchTradeRateView _batchTradeRateView;
        private SelectTradeRateTemplateView _selectTradeRateTemplateView;
        private EditTradeRateTemplateView _editTradeRateTemplateView;

        #region 属性
        /// <summary>
        /// Each of the three views is created on first access with a back reference to this
        /// presenter and reused afterwards.
        /// </summary>
        private BatchTradeRateView View
        {
            get
            {
                if (null == _batchTradeRateView)
                {
                    _batchTradeRateView = new BatchTradeRateView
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
                if (null == _selectTradeRateTemplateView)
                {
                    _selectTradeRateTemplateView = new SelectTradeRateTemplateView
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
                if (null == _editTradeRateTemplateView)
                {
                    _editTradeRateTemplateView = new EditTradeRateTemplateView
                    {
                        Presenter = this
                    };
                }
                return _editTradeRateTemplateView;
            }
        }

        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数初始化业务对象（订单评价Service）
        /// </summary>
        /// <param name="batchTradeRateService"></param>
        public BatchTradeRatePresenter(IBatchTradeRateService batchTradeRateService)
        {
            _batchTradeRateService = batchTradeRateService;
            //注册评价业务对象的评价进度变化事件
            _batchTradeRateService.TradeRateProgressChanged += __batchTradeRateService_TradeRateProgressChanged;
            //注册评价业务对象的评价完成事件
            _batchTradeRateService.TradeRateFinished += __batchTradeRateService_TradeRateFinshed;
        }

        #endregion

        #region IPresenterBase接口
        /// <summary>
        /// 开始订单评价
        /// </summary>
        /// <param name="cannotTradeRateCount"></param>
        /// <param name="listOrderId"></param>
        public void Start(int cannotTradeRateCount, IList<int> listOrderId)
        {
            IList<BatchTradeRateViewEntity> listViewEntity = new List<BatchTradeRateViewEntity>();
            // The empty list created on the previous line is replaced by the service result, which
            // is what gets bound.
            listViewEntity = _batchTradeRateService.GetListBatchTradeRateViewEntity(listOrderId);
            this.View.BindView(cannotTradeRateCount, listViewEntity);
            View.ShowDialog();
        }
        #endregion

        #region IBatchTradeRatePresenter接口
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

        public void DeleteTemplateById(int templateId)
        {
            _batchTradeRateService.DeleteTemplateById(templateId);
            // The list is reread after the delete so the picker no longer shows the removed
            // template. Accessing SelectTradeRateTemplateView here creates the picker if none
            // exists yet.
            IList<Bill_appraiseTemplate> list = _batchTradeRateService.GetAppraiseTemplate();
            SelectTradeRateTemplateView.BindView(list);
        }

        /// <summary>
        /// 订单评价
        /// </summary>
        /// <param name="listOrder"></param>
        /// <param name="level"></param>
        /// <param name="content"></param>
        public void TradeRate(IList<Bill_order> listOrder, AppraiseLevelEnum level, string content)
        {
            // The progress bar is set with the order count and 0, and IsTradeRate stays true until
            // the finished handler clears it.
            View.InitialView("正在评价请稍候......", listOrder.Count, 0);//初始化进度条
            View.IsTradeRate = true;
            _batchTradeRateService.TradeRate(listOrder, level, content);
        }

        /// <summary>
        /// 停止评价
        /// </summary>
        public void StopTradeRate()
        {
            // Only asks the service to stop; IsTradeRate is cleared by the finished handler, not
            // here.
            _batchTradeRateService.Stop();
        }

        //评价进度变化事件处理
        public void __batchTradeRateService_TradeRateProgressChanged(int curValue, string progressInfo)
        {
            View.SetProgress(curValue, progressInfo);
        }

        //评价完成事件处理
        public void __batchTradeRateService_TradeRateFinshed(List<TradeRateStateEntity> listTradeState)
        {
            // Clears the flag set by TradeRate before the view marks rows from the state list.
            View.IsTradeRate = false;
            this.View.RefreshOrderView(listTradeState);
        }

        #endregion

    }
}
