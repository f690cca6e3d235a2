/*
 * Runs a modal dialog that deletes a shop's orders older than a chosen cutoff. The work goes to a
 * lazily created service, and its progress events are relayed to the view. Start stores the shop
 * id and shows the dialog. The view then calls OnDeleteOrderList, which fetches the matching
 * orders, sets up the progress bar and hands the list to the service. Two handlers, attached when
 * the service is first created, move the progress bar and reset the view when the run ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.AmazonOrderPrint.View;
using jalrero.AmazonOrderPrint.IPresenter;
using jalrero.AmazonOrderPrint.DbEntity;
using Renrafen.ToolBox.Common;
using jalrero.AmazonOrderPrint.IService;
using Renrafen.CommonUtil;

namespace jalrero.AmazonOrderPrint.Presenter
{
    public class BatchDeleteOrderListPresenter : IBatchDeleteOrderListPresenter
    {
        /// <summary>
        /// Order count from the latest OnDeleteOrderList, kept for the log line.
        /// </summary>
        int count;
        //店铺Id
        private int _shopid;
        private BatchDeleteOrderListView _deleteOrderListView;
        IBatchDeleteOrderListService _batchDeleteOrderListService;
        public BatchDeleteOrderListPresenter()
        {
        }

        /// <summary>
        /// Handlers are attached only when the instance is created, so every use must go through
        /// this getter; after Dispose clears the field, the next access builds a new service and
        /// wires it again.
        /// </summary>
        private IBatchDeleteOrderListService Service
        {
            get
            {
                if (_batchDeleteOrderListService == null)
                {
                    _batchDeleteOrderListService = ObjectGetter.GetService<IBatchDeleteOrderListService>();
                    _batchDeleteOrderListService.CheckProgressChanged += new ProgressChanged(_batchDeleteOrderListService_CheckProgressChanged);
                    _batchDeleteOrderListService.UpdateFinished += new DeleteFinished(_batchDeleteOrderListService_UpdateFinished);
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

        public void OnDeleteOrderList(string deadLineTime)
        {
            // The cutoff string is passed through unparsed; its format is handled by the service.
            IList<Bill_order> buyOrder = Service.GetOrderList(deadLineTime,_shopid);
            count = buyOrder.Count;
            // Progress range is the number of orders found, e.g. 250 orders gives a bar from 0 to
            // 250.
            View.InitialProgress("正在删除订单,请稍候......", buyOrder.Count, 0);
            View.Flag = true;
            Service.DeleteOrderList(buyOrder);
            // Logged once DeleteOrderList returns, not from the finish handler.
            Log.WriteLog("亚马逊平台：删除历史订单，删除" + deadLineTime + "之前的所有订单，总订单数:" + count+ "。操作时间：" + DateTime.Now);
        }

        /// <summary>
        /// Clears the busy flag, zeroes the range with a completion message, then shows the final
        /// value and re-enables deleting so another cutoff can be run.
        /// </summary>
        private void _batchDeleteOrderListService_UpdateFinished(int curValue, string progressInfo)
        {
            View.Flag = false;
            View.InitialProgress("删除成功，您可以重新选择时间继续删除，或者点击取消关闭窗体", 0, 0);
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
