/*
 * Deletes a batch of orders chosen elsewhere. Start stores the order ids and shows a modal dialog.
 * The dialog calls OnDelete, which runs DeleteOrders under a progress bar. DeleteOrders first
 * removes the first photo file of each order line from disk, then passes the whole id list to the
 * delete service in one call. The id list is kept in a field between Start and the delete, so
 * OnDelete relies on Start having been called with a non-empty list. Dispose unhooks and releases
 * the view, which is created on first access.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.IPresenter;
using jalrero.OrderPrint.View;
using jalrero.OrderPrint.DbEntity;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.IO;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;


namespace jalrero.OrderPrint.Presenter
{
    public class BatchDeleteOrderPresenter : IBatchDeleteOrderPresenter, IPresenterBase
    {
        private BatchDeleteOrderView _deleteOrderView;
        IBatchDeleteOrderService _deleteOrderService;
        IOrderListService _orderListService;
        IList<int> _orderCode;

        public BatchDeleteOrderPresenter(IBatchDeleteOrderService deleteOrderService,IOrderListService orderListService)
        {
            this._deleteOrderService = deleteOrderService;
            _orderListService = orderListService;
        }

        public BatchDeleteOrderView View
        {
            get
            {
                if (_deleteOrderView == null)
                {
                    _deleteOrderView = new BatchDeleteOrderView();
                    _deleteOrderView.Presenter = this;
                }
                return _deleteOrderView;
            }
        }

        /// <summary>
        /// For null or empty input it returns Cancel without building the dialog, so callers can
        /// treat that like a user cancel. Otherwise the dialog's own result is returned.
        /// </summary>
        public DialogResult Start(IList<int> orderCode)
        {
            if (orderCode == null || orderCode.Count < 1)
            {
                return DialogResult.Cancel;
            }
            _orderCode = orderCode;
            return View.ShowDialog();
        }

        public void OnDelete()
        {
             // The delegate gets an empty argument array, because DeleteOrders reads the ids from
             // the field set by Start.
             ExcuteUseProgessBar.Excute("删除订单", new ExcuteDelegate(DeleteOrders), new object[0]);
        }

        private object DeleteOrders(params object[] parms)
        {
            foreach (int orderId in _orderCode)
            {
                // Details are loaded for each order before any rows are deleted, because the photo
                // paths are stored on the order's product lines.
                IList<Bill_orderProduct> orderDetailsList = _orderListService.GetOrderDetailInfoByOrderId(orderId).billOrderProductList;

                foreach (Bill_orderProduct item in orderDetailsList)
                {
                    //截图
                    string[] arrFilenames = item.Photo.Split('|');
                    // Photo holds names separated by '|', and only the first name is used. For
                    // example, 'a.jpg|b.jpg' deletes CurrentDomainDirectory + 'a.jpg'. An empty
                    // Photo splits to one empty entry and is skipped.
                    if (arrFilenames.Length == 0 || string.IsNullOrEmpty(arrFilenames[0]))
                    {
                        continue;
                    }
                    string filename = AppConfig.CurrentDomainDirectory + arrFilenames[0];

                    // The full photo path is checked and deleted.
                    string _fileDirectory = filename;
                    if (File.Exists(_fileDirectory))
                    {
                        File.Delete(_fileDirectory);
                    }
                }
                
            }
            // Database rows are removed only after every file deletion has run. An exception while
            // deleting a file stops the method before this call, so the orders stay in place.
            _deleteOrderService.Delete(_orderCode);

            return true;
        }




        /// <summary>
        /// Does nothing if the view was never created, e.g. when Start returned early on an
        /// empty list.
        /// </summary>
        public void Dispose()
        {
            if (_deleteOrderView != null)
            {
                _deleteOrderView.Presenter = null;
                _deleteOrderView.Dispose();
                _deleteOrderView = null;
            }
        }


    }
}
