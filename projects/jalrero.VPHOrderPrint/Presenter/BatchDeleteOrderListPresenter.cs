/*
 * Runs a modal dialog that deletes every order older than a chosen deadline while showing
 * progress. Start builds the view, which gets this presenter back, and shows it modally. The view
 * calls OnDeleteOrderList, which fetches the matching orders, sizes the progress bar to their
 * count and then hands the list to the service. The service is resolved on first use, and its
 * progress and finish events are wired at that moment. Those events therefore reach this presenter
 * only once Service has been read.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using jalrero.VPHOrderPrint.IPresenter;
using jalrero.VPHOrderPrint.View;
using jalrero.VPHOrderPrint.IService;
using Renrafen.CommonUtil;
using jalrero.VPHOrderPrint.DbEntity;

namespace jalrero.VPHOrderPrint.Presenter
{
    public class BatchDeleteOrderListPresenter : IBatchDeleteOrderListPresenter
    {
        private IBatchDeleteOrderListService _batchDeleteOrderListService;
        /// <summary>
        /// Resolved through ObjectGetter on first read, and its two event handlers are attached at
        /// that point. After Dispose clears the field, the next read resolves and subscribes again.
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
        /// <summary>
        /// Order count taken before the delete starts; it is used only for the log line.
        /// </summary>
        private int count;
        private BatchDeleteOrderListView _deleteOrderListView;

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

        public void Start()
        {
            this.View.InitialView();
            this.View.ShowDialog();
        }

        public void Stop()
        {
            Service.Stop();
        }

        public void OnDeleteOrderList(string deadLineTime)
        {
            IList<Bill_order> list = Service.GetOrderList(deadLineTime);
            count = list.Count;
            // The bar runs from 0 to the order count, so 250 orders gives a maximum of 250. Flag
            // stays true until UpdateFinished clears it.
            View.InitialProgress("正在删除订单,请稍候......", list.Count, 0);
            View.Flag = true;
            Service.DeleteOrderList(list);
            // Written after DeleteOrderList returns, with the count captured before the delete.
            Renrafen.CommonUtil.Log.WriteLog("唯品会平台：删除历史订单，删除" + deadLineTime + "之前的所有订单，总订单数:" + count + "。操作时间：" + DateTime.Now);
        }

        /// <summary>
        /// Clears Flag and resets the bar to a zero range with the completion text. It then applies
        /// the final value and shows the delete control again, so another deadline can be chosen.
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

        /// <summary>
        /// Disposes the view, drops the service so a later read re-resolves it, and detaches the
        /// presenter from the view.
        /// </summary>
        public void Dispose()
        {
            this.View.Dispose();
            _batchDeleteOrderListService = null;
            this.View.Presenter = null;
        }

    }
}
