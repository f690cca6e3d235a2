/*
 * Drives a modal window that bulk-deletes one shop's orders up to a chosen time and feeds the
 * service's progress and completion events back to that window. The view and the service are each
 * created on first use. The service getter subscribes both event handlers at that moment, so any
 * path that touches Service has them wired. A deletion counts the matching orders first, sizes the
 * progress bar from that count and raises the view's busy flag. The finish handler then lowers the
 * flag and resets the bar.
 */
using System.Collections.Generic;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.OrderSaleCount.Presenter
{
    public class BatchDeleteOrderListPresenter:IBatchDeleteOrderListPresenter
    {

        private BatchDeleteOrderListView _deleteOrderListView;

        private IBatchDeleteOrderListService _batchDeleteOrderListService;

        /// <summary>
        /// Resolves the service lazily and subscribes its events only when the field is empty, so
        /// handlers are attached once for each service instance held there.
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
        public void Start()
        {
            View.InitialView();
            View.ShowDialog();
        }
        public void Stop()
        {
            Service.Stop();
        }


        public void OnDeleteOrderList(string deadLineTime,int shopid)
        {
            int totalCount = Service.GetOrderListCount(deadLineTime,shopid);
            // The count comes first because the same total is both the progress maximum and the
            // value handed to DeleteOrderList.
            View.InitialProgress("正在删除订单,请稍候......", totalCount, 0);
            View.Flag = true;
            Service.DeleteOrderList(deadLineTime,shopid,totalCount);
        }

        private void _batchDeleteOrderListService_UpdateFinished(int curValue, string progressInfo)
        {
             // The busy flag is cleared before the bar is reset and the delete control is shown
             // again, so the window leaves its busy state once the service reports completion.
             View.Flag = false;
            View.InitialProgress("删除成功，您可以重新选择时间继续删除，或者点击取消关闭窗体", 0, 0);
            View.SetProgress(curValue, progressInfo);
            View.setDeleteVisble(true);
        }

        void _batchDeleteOrderListService_CheckProgressChanged(int curValue, string progressInfo)
        {
            View.SetProgress(curValue, progressInfo);
        }

        public void Dispose()
        {
            View.Dispose();
            // Clearing the field makes a later Service access fetch a new service and subscribe to
            // it again.
            _batchDeleteOrderListService = null;
            View.Presenter = null;
        }

        public IList<BeanWithImg> GetShop()
        {
            // The entry with Value "0" is inserted at index 0, so the shop list starts with an
            // all-shops choice ahead of the real shops.
            IList<BeanWithImg> beanWithImgs = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopBeanImgs();

            beanWithImgs.Insert(0, new BeanWithImg()
            {
                Img = null,
                Name = "全部网店",
                Value = "0"
            });
            return beanWithImgs;
        }
    }
}
