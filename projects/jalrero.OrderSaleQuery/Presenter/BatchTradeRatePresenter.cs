/*
 * Runs batch rating of orders. Start loads view entities for the given order ids and shows the
 * rating form modally. TradeRate passes orders, a level and text to the rating service, and the
 * service's progress and finish events, attached in the constructor, update that form. The rating,
 * template selection and template editing forms are each created lazily with a back reference to
 * this presenter. Template calls go straight to the service, and deleting a template also rebinds
 * the selection form with the fresh list.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IPresenter;
using jalrero.OrderSaleQuery.IService;
using jalrero.OrderSaleQuery.View;

namespace jalrero.OrderSaleQuery.Presenter
{
  public class BatchTradeRatePresenter:IBatchTradeRatePresenter
  {
    private IBatchTradeRateService _batchTradeRateService;
    private BatchTradeRateView _batchTradeRateView;
    private BatchTradeRateView View
    {
      get
      {
        if (_batchTradeRateView == null)
        {
          _batchTradeRateView = new BatchTradeRateView {Presenter=this};
        }
        return _batchTradeRateView;
      }
    }

    private SelectTradeRateTemplateView _selectTradeRateTemplateView;
    private SelectTradeRateTemplateView SelectTradeRateTemplateView
    {
      get
      {
        if (_selectTradeRateTemplateView == null)
        {
          _selectTradeRateTemplateView = new SelectTradeRateTemplateView {Presenter = this};
        }
        return _selectTradeRateTemplateView;
      }
    }

    private EditTradeRateTemplateView _editTradeRateTemplateView;
    private EditTradeRateTemplateView EditTradeRateTemplateView
    {
      get
      {
        if(_editTradeRateTemplateView==null)
        {
          _editTradeRateTemplateView=new EditTradeRateTemplateView {Presenter = this};
        }
        return _editTradeRateTemplateView;
      } 
    }
    
    public BatchTradeRatePresenter(IBatchTradeRateService batchTradeRateService)
    {
      _batchTradeRateService = batchTradeRateService;
      _batchTradeRateService.TradeRateProgressChanged+=new TradeRateProgressChanged(__batchTradeRateService_TradeRateProgressChanged);
      _batchTradeRateService.TradeRateFinished+=new TradeRateFinished(__batchTradeRateService_TradeRateFinshed);
    }
    
    /// <summary>
    /// 批量评价订单
    /// </summary>
    /// <param name="cannotTradeRateCount"></param>
    /// <param name="listOrderId"></param>
    public void Start(int cannotTradeRateCount,IList<int> listOrderId)
    {
      IList<BatchTradeRateViewEntity> listBatchTradeRateViewEntity=new List<BatchTradeRateViewEntity>();
      // The empty list made above is replaced at once by the service's result, which is what the
      // form shows.
      listBatchTradeRateViewEntity = _batchTradeRateService.GetListBatchTradeRateViewEntity(listOrderId);
      View.BindView(cannotTradeRateCount, listBatchTradeRateViewEntity);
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
      // After the delete the full template list is read again and rebound, so the selection form
      // drops the removed entry.
      IList<Bill_appraiseTemplate> listTradeTemplate = _batchTradeRateService.GetAppraiseTemplate();
      SelectTradeRateTemplateView.BindView(listTradeTemplate);
    }

    /// <summary>
    /// 订单评价方法
    /// </summary>
    /// <param name="listOrder"></param>
    /// <param name="level"></param>
    /// <param name="content"></param>
    public void TradeRate(IList<Bill_order> listOrder,AppraiseLevelEnum level,string content)
    {
      // The progress display gets the message, the order count and 0. IsTradeRate marks the form
      // busy until the finish handler clears it.
      View.InitialView("正在评价请稍候......", listOrder.Count, 0);
      View.IsTradeRate = true;
      _batchTradeRateService.TradeRate(listOrder,level,content);
    }

    public void StopTradeRate()
    {
      // Only the service is told to stop; IsTradeRate stays set until the finish event clears it.
      _batchTradeRateService.Stop();
    }
    public void __batchTradeRateService_TradeRateProgressChanged(int curValue, string progressInfo)
    {
      View.SetProgress(curValue, progressInfo);
    }
    public void __batchTradeRateService_TradeRateFinshed(List<TradeRateStateEntity> listTradeState)
    {
      // Clears the busy flag, then hands every order's rating outcome to the form.
      View.IsTradeRate = false;
      View.RefreshOrderView(listTradeState);
    }
  }
}
