/*
 * Drives a modal dialog that deletes every order of one shop placed before a chosen cut-off time.
 * Service events feed the dialog's progress display. Start stores the shop id and shows the
 * dialog. OnDeleteOrderList then counts the matching orders to size the progress bar, asks the
 * service to delete them, and logs the request. The service is created lazily, and its progress
 * and finished events are hooked at that moment, so both update the same view instance.
 */
using System;
using jalrero.MTOrderPrint.IPresenter;
using jalrero.MTOrderPrint.View;
using Renrafen.ToolBox.Common;
using jalrero.MTOrderPrint.IService;
using Renrafen.CommonUtil;

namespace jalrero.MTOrderPrint.Presenter
{
    public class BatchDeleteOrderListPresenter : IBatchDeleteOrderListPresenter
    {
        /// <summary>
        /// Number of orders matched by the last OnDeleteOrderList call; it becomes the progress
        /// maximum.
        /// </summary>
        private int count;
        private int _shopid ;
        private BatchDeleteOrderListView _deleteOrderListView;

        private IBatchDeleteOrderListService _batchDeleteOrderListService;
        /// <summary>
        /// Created on first access, and the two handlers are attached only in that branch, so each
        /// service instance is subscribed once.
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
            Service.Stop();
        }

        /// <summary>
        /// Uses the _shopid stored by Start; without a prior Start call the shop id is the default
        /// 0.
        /// </summary>
        public void OnDeleteOrderList(string deadLineTime)
        {
            
           
            count = Service.GetOrderListCount(deadLineTime,_shopid);
            View.InitialProgress("正在删除订单,请稍候......", count, 0);
            // Flag stays set while the deletion runs and is cleared by the finished handler.
            View.Flag = true;

            Service.DeleteOrderList(deadLineTime,_shopid);
            Log.WriteLog("拼多多平台：删除历史订单，删除" + deadLineTime + "之前的所有订单，总订单数:" + count + "。操作时间：" + DateTime.Now);
            

        }

        private void _batchDeleteOrderListService_UpdateFinished(int curValue, string progressInfo)
        {
           
            View.Flag = false;
            // The progress range is reset to 0..0 before the final value is shown. The delete
            // control is then made visible again so another cut-off can be chosen.
            View.InitialProgress("删除成功，您可以重新选择时间继续删除，或者点击取消关闭窗体",0,0);
            View.SetProgress(curValue, progressInfo);
            View.setDeleteVisble(true);



        }

        private void _batchDeleteOrderListService_CheckProgressChanged(int curValue, string progressInfo)
        {
            View.SetProgress(curValue, progressInfo);
        }
        public void Dispose()
        {
            View.Dispose();
            _batchDeleteOrderListService = null;
            View.Presenter = null;
        }
    }

}
