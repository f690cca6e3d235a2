/*
 * Drives a modal dialog that deletes a batch of orders. Start stores the order ids and shows the
 * view, which is created on first use, and the view calls OnDelete back through its Presenter
 * property. Deletion runs under a progress bar: it first removes each order product's first photo
 * file from disk, then hands the whole id list to the delete service. Dispose detaches and
 * disposes the view.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using jalrero.AmazonOrderPrint.IPresenter;
using jalrero.AmazonOrderPrint.IService;
using jalrero.AmazonOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.AmazonOrderPrint.Presenter
{
    public class BatchDeleteOrderPresenter : IBatchDeleteOrderPresenter
    {
        private BatchDeleteOrderView _deleteOrderView;
        private readonly IBatchDeleteOrderService _deleteOrderService;
        private readonly IOrderListService _orderListService;
        /// <summary>
        /// Order ids captured by Start and read later by DeleteOrders, so Start must run before
        /// OnDelete.
        /// </summary>
        private IList<int> _orderCode;

        public BatchDeleteOrderPresenter(IBatchDeleteOrderService deleteOrderService, IOrderListService orderListService)
        {//构造函数
            _deleteOrderService = deleteOrderService;
            _orderListService = orderListService;
        }
        /// <summary>
        /// Creates the form on first access and links it back to this presenter so it can call
        /// OnDelete; later accesses return the same form until Dispose clears it.
        /// </summary>
        public BatchDeleteOrderView View
        {
            get {
                if (_deleteOrderView == null)
                {
                    _deleteOrderView = new BatchDeleteOrderView();
                    _deleteOrderView.Presenter = this;
                }
                return _deleteOrderView;
            }
        }

        public DialogResult Start(IList<int> orderCode)
        {
            // A null or empty list returns Cancel without creating or showing the view, and
            // _orderCode keeps any earlier value.
            if (orderCode == null || orderCode.Count < 1)
            {
                return DialogResult.Cancel;
            }
            _orderCode = orderCode;
            return View.ShowDialog();
        }

        public void OnDelete()
        {
            // DeleteOrders is passed as the work callback; it ignores the parameters it receives.
            ExcuteUseProgessBar.Excute("删除订单", DeleteOrders);
        }

        private object DeleteOrders(params object[] parms)
        {
            //删除订单图片
            foreach (int orderId in _orderCode)
            {

                var billOrderEntity = _orderListService.GetOrderDetailInfoByOrderId(orderId);
                foreach (var billOrderP in billOrderEntity.billOrderProductList)
                {
                    // Photo holds '|'-separated paths and only the first is deleted, e.g.
                    // "a.jpg|b.jpg" removes just a.jpg under the application directory.
                    string[] photos = billOrderP.Photo.Split('|');
                    if (photos.Length > 0 && !string.IsNullOrEmpty(photos[0]))
                    {

                        // The stored path is appended directly to the application directory, so it
                        // must be relative to it.
                        var pre = AppConfig.CurrentDomainDirectory + photos[0];

                        // The full photo path is checked and deleted.
                        var jx = pre;
                        if (File.Exists(jx))
                        {
                            File.Delete(jx);
                        }
                    }
                }

              

            }

         
            // Records are deleted only after the photo loops finish; an exception while reading
            // orders or deleting files stops before this call.
            _deleteOrderService.Delete(_orderCode);
            return true;
        }
        public void Dispose()
        {
            // Unlike the download presenter, this also disposes the form. Nothing is done if View
            // was never created.
            if (_deleteOrderView == null)
            {
                return;
            }
            _deleteOrderView.Presenter = null;
            _deleteOrderView.Dispose();
            _deleteOrderView = null;
        }
    }
}
