/*
 * Runs the dialog for deleting a shop's orders older than a chosen time, and passes the service's
 * progress back to it. Start records the shop id and shows the view modally. The view then calls
 * OnDeleteOrderList, which counts the matching orders, sizes the progress bar with that count,
 * hands the deletion to the service and logs it. The service is fetched on first use, and its
 * progress and finish events are wired at that moment to SetProgress and the completion message.
 */
using System;
using jalrero.DDDDOrderPrint.IPresenter;
using jalrero.DDDDOrderPrint.View;
using jalrero.DDDDOrderPrint.DbEntity;
using System.Windows.Forms;
using jalrero.DDDDOrderPrint.IService;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;

namespace jalrero.DDDDOrderPrint.Presenter
{
public class BatchDeleteOrderListPresenter : IBatchDeleteOrderListPresenter
{
    #region 变量声明
    private int count;
    private int _shopid;
    private BatchDeleteOrderListView _deleteOrderListView;
    private IBatchDeleteOrderListService _batchDeleteOrderListService;
    #endregion
    public BatchDeleteOrderListPresenter()
    {
 
    }
    /// <summary>
    /// Resolves the service lazily. Subscribing inside the null check attaches each handler once
    /// per resolved service, not on every read of the property.
    /// </summary>
    private  IBatchDeleteOrderListService Service
    {
        get
        {
            if (_batchDeleteOrderListService == null)
            {
                _batchDeleteOrderListService = ObjectGetter.GetService<IBatchDeleteOrderListService>();
                //订阅服务及
                _batchDeleteOrderListService.CheckProgressChanged += new ProgressChanged(_batchDeleteOrderListService_CheckProgressChanged);
                _batchDeleteOrderListService.UpdateFinished += new DeleteFinished(_batchDeleteOrderListService_UpdateFinished);
            }
            return _batchDeleteOrderListService;
        }
    }
    #region 属性
    /// <summary>
    /// 批量删除订单页面
    /// </summary>
    public BatchDeleteOrderListView View
    {
        get
        {
            if (_deleteOrderListView == null)
            {
                _deleteOrderListView = new BatchDeleteOrderListView();
                _deleteOrderListView.Presenter = this;                
            }
            return _deleteOrderListView;
        }
        

    }
    #endregion
    #region IBatchDeleteOrderListPresenter 成员
    /// <summary>
    /// 准备删除订单操作，通过该函数显示界面，用户选择删除时间
    /// </summary>
    public void Start(int shopid)
    {
        _shopid = shopid;
        View.InitialView();
        View.ShowDialog();
    }
    /// <summary>
    /// 停止删除
    /// </summary>
    public void Stop()
    {
        this.Service.Stop();
    }

    /// <summary>
    /// 删除订单
    /// </summary>
    /// <param name="deadLineTime"></param>
    public void OnDeleteOrderList(string deadLineTime)
    {
        // Counted before deleting, so the number can size the progress bar and appear in the log
        // line below.
        this.count = Service.GetOrderListCount(deadLineTime, _shopid);

        View.InitialProgress("正在删除订单,请稍候......", count, 0);
        View.Flag = true;

        Service.DeleteOrderList(deadLineTime, _shopid);

        Log.WriteLog("拼多多平台：删除历史订单，删除" + deadLineTime + "之前的所有订单，总订单数:" + count + "。操作时间：" + DateTime.Now);
    }

    /// <summary>
    /// Clears Flag, resets the text to the done message with a zero size, shows the final value and
    /// makes deletion available again, so another cutoff can be chosen.
    /// </summary>
    void _batchDeleteOrderListService_UpdateFinished(int curValue, string progressInfo)
    {
        View.Flag = false;
        View.InitialProgress("删除成功，您可以重新选择时间继续删除，或者点击取消关闭窗体", 0, 0);
        View.SetProgress(curValue, progressInfo);
        View.setDeleteVisble(true);
    }


    void _batchDeleteOrderListService_CheckProgressChanged(int curValue, string progressInfo)
    {
        View.SetProgress(curValue, progressInfo);
    }
    #endregion

    #region IPresenterBase 成员

    public void Dispose()
    {

        this.View.Dispose();
        // Clearing the field makes the next read of Service resolve a service again and subscribe
        // its events again.
        _batchDeleteOrderListService = null;
        View.Presenter = null;
    }

    #endregion

}
}
