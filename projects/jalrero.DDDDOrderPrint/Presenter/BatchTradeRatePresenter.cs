/*
 * Drives the batch-rating dialog and its template windows. Start loads view entities for the given
 * order ids and shows the list modally. TradeRate sets the progress size to the order count, flags
 * the view as busy, and hands the orders, level and text to the service. The service's progress
 * and finish events, wired in the constructor, move the progress bar, then clear the busy flag and
 * refresh the per-order results. Deleting a template rebinds the selection window with the
 * reloaded list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.DbEntity;
using jalrero.DDDDOrderPrint.IService;
using jalrero.DDDDOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using jalrero.DDDDOrderPrint.View;
using jalrero.DDDDOrderPrint.IPresenter;

namespace jalrero.DDDDOrderPrint.Presenter
{
public class BatchTradeRatePresenter:IBatchTradeRatePresenter
{
    public BatchTradeRatePresenter(IBatchTradeRateService batchTradeRateService)
    {
        _batchTradeRateService = batchTradeRateService;
        _batchTradeRateService.TradeRateProgressChanged += new TradeRateProgressChanged(__batchTradeRateService_TradeRateProgressChanged);
        _batchTradeRateService.TradeRateFinished += new TradeRateFinished(__batchTradeRateService_TradeRateFinshed);        
    }

    #region 变量声明
    private IBatchTradeRateService _batchTradeRateService;
    private BatchTradeRateView _batchTradeRateView;
    /// <summary>
    /// Both template windows are built lazily on first read and keep this presenter as their
    /// Presenter.
    /// </summary>
    private SelectTradeRateTemplateView _selectTradeRateTemplateView;
    private EditTradeRateTemplateView _editTradeRateTemplateView;
    #endregion

    #region 属性
    /// <summary>
    /// 批量评价视图
    /// </summary>
    BatchTradeRateView View
    {
        get
        {
            if (_batchTradeRateView == null)
            {
                _batchTradeRateView = new BatchTradeRateView();
                _batchTradeRateView.Presenter = this;
            }
            return _batchTradeRateView;
        }
        
    }

    /// <summary>
    /// 选择评价内容窗口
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
    /// 编辑评价内容窗口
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
    #endregion

    #region IBatchTradeRatePresenter 成员
    /// <summary>
    /// 批量评价
    /// </summary>
    /// <param name="cannotTradeRateCount">已经评价的订单数量</param>
    /// <param name="listOrderId">需要评价的订单id集合</param>
    public void Start(int cannotTradeRateCount, IList<int> listOrderId)
    {
        // cannotTradeRateCount only goes to the view; the service builds the entities from the ids
        // alone.
        IList<BatchTradeRateViewEntity> listNoTradeRateView = new List<BatchTradeRateViewEntity>();
        listNoTradeRateView = _batchTradeRateService.GetListBatchTradeRateViewEntity(listOrderId);
        View.BindView(cannotTradeRateCount, listNoTradeRateView);
        View.ShowDialog();
    }

    /// <summary>
    /// 获取所有的评价模板
    /// </summary>
    /// <returns></returns>
    public IList<Bill_appraiseTemplate> GetAllTemplate()
    {
        //获取评价模板
        return _batchTradeRateService.GetAppraiseTemplate();
    }

    /// <summary>
    /// 保存评价模板
    /// </summary>
    /// <param name="template"></param>
    public void SaveTemplate(Bill_appraiseTemplate template)
    {
        _batchTradeRateService.SaveTemplate(template);
    }

    /// <summary>
    /// 删除评价模板
    /// </summary>
    /// <param name="templateId"></param>
    public void DeleteTemplateById(int templateId)
    {
        _batchTradeRateService.DeleteTemplateById(templateId);
        // Reloads the templates after deleting, so the selection window no longer lists the
        // removed one. Reading the property creates that window if it does not exist yet.
        IList<Bill_appraiseTemplate> listtemplates = _batchTradeRateService.GetAppraiseTemplate();
        SelectTradeRateTemplateView.BindView(listtemplates);
    }

    /// <summary>
    /// 评价
    /// </summary>
    /// <param name="listOrder"></param>
    /// <param name="content"></param>
    public void TradeRate(IList<Bill_order> listOrder, AppraiseLevelEnum level, string content)
    {    
        // The progress size is the number of orders, starting from 0.
        View.InitialView("正在评价请稍候......", listOrder.Count, 0);
        View.IsTradeRate = true;
        _batchTradeRateService.TradeRate(listOrder, level, content);
    }

    /// <summary>
    /// 停止评价
    /// </summary>
    public void StopTradeRate()
    {
        // IsTradeRate is left unchanged here; only the finish handler clears it.
        _batchTradeRateService.Stop();
    }
    #endregion

    public void __batchTradeRateService_TradeRateProgressChanged(int curValue, string progressInfo)
    {
        View.SetProgress(curValue, progressInfo);
    }

    public void __batchTradeRateService_TradeRateFinshed( List<TradeRateStateEntity> listTradeState)
    {
        View.IsTradeRate = false;
        // Clears the busy flag first, then shows each order's rating outcome.
        View.RefreshOrderView(listTradeState);
    }
}
}
