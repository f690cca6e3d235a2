/*
 * Drives the dialog that deletes a shop's orders older than a chosen cut-off time and shows
 * progress as the service reports it. Start records the shop id and opens the view.
 * OnDeleteOrderList counts the affected orders, sets up the progress display, runs the delete and
 * logs the total. The service is resolved lazily, and its two events send progress and the
 * finished state back to the view.
 */
using Renrafen.CommonUtil;
using jalrero.DOUYINOrderPrint.IPresenter;
using jalrero.DOUYINOrderPrint.IService;
using jalrero.DOUYINOrderPrint.View;
using System;
using Renrafen.ToolBox.Common;

namespace jalrero.DOUYINOrderPrint.Presenter
{
   public class BatchDeleteOrderListPresenter:IBatchDeleteOrderListPresenter
    {
       private BatchDeleteOrderListView _deleteOrderListView;
       private IBatchDeleteOrderListService _batchDeleteOrderListService;
       /// <summary>
       /// Event handlers are attached only when the service is first resolved; after Dispose clears
       /// the field, the next read resolves a service again and attaches the handlers to it.
       /// </summary>
       private IBatchDeleteOrderListService Service
       {
           get
           {
               if (_batchDeleteOrderListService == null)
               {
                   _batchDeleteOrderListService = ObjectGetter.GetService<IBatchDeleteOrderListService>();
                   _batchDeleteOrderListService.CheckProgressChanged += _batchDeleteOrderListService_CheckProgressChanged;
                   _batchDeleteOrderListService.UpdateFinished += _batchDeleteOrderListService_UpdateFinished;
               }
               return _batchDeleteOrderListService;
           }
       }
       private int count = 0;
       /// <summary>
       /// Set by Start and read by OnDeleteOrderList, so the delete targets shop id 0 until Start
       /// has run.
       /// </summary>
       private int _shopid;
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
       public void Start(int shopid)
       {
           _shopid = shopid;
           View.InitialView();
           View.ShowDialog();
       }
       public void Stop()
       {
           this.Service.Stop();
       }
       public void OnDeleteOrderList(string deadLineTime)
       {
          // The count is taken before the delete starts so that InitialProgress gets it before any
          // progress events arrive; the same number is reused in the log line.
          count= this.Service.GetOrderListCount(deadLineTime,_shopid);
          View.InitialProgress("正在删除订单,请稍候......", count, 0);
          View.Flag = true;
          this.Service.DeleteOrderList(deadLineTime,_shopid);
          Log.WriteLog("抖音平台：删除历史订单，删除"+deadLineTime+"之前的所有订单，总订单数:"+count+"。操作时间：" + DateTime.Now); 
       }
       /// <summary>
       /// 显示委托service的查询订单的状态
       /// </summary>
       /// <param name="curValue"></param>
       /// <param name="progressInfo"></param>
       void _batchDeleteOrderListService_UpdateFinished(int curValue, string progressInfo)
       {
           // Clears Flag and resets the progress display to zero, then shows the final value and
           // makes the delete control visible again so another cut-off can be chosen.
           View.Flag = false;
           View.InitialProgress("删除成功，您可以重新选择时间继续删除，或者点击取消关闭窗体", 0, 0);
           View.SetProgress(curValue, progressInfo);
           View.setDeleteVisble(true);
       }
       /// <summary>
       /// 获取订单更新的状态
       /// </summary>
       /// <param name="curValue"></param>
       /// <param name="progressInfo"></param>
       private void _batchDeleteOrderListService_CheckProgressChanged(int curValue, string progressInfo)
       {
           View.SetProgress(curValue, progressInfo);
       }
       public void Dispose()
       {
           // The view is disposed before its Presenter is cleared and the field is dropped; the
           // next View read builds a new dialog wired to this presenter.
           View.Dispose();
           _batchDeleteOrderListService = null;
           View.Presenter = null;
           _deleteOrderListView = null;
       }
    }
}
