/*
 * Deletes a batch of orders after the user confirms in a dialog. Start stores the order ids and
 * shows the lazily created view, which holds this presenter through its Presenter link. OnDelete
 * runs DeleteOrders under a progress bar. DeleteOrders looks up each order's product lines,
 * deletes the first photo file named in each product's pipe-separated Photo field under the
 * application directory, and only then deletes the orders through the delete service. Dispose
 * unlinks and releases the view, so a later View access builds a new one.
 */
using System;
using System.Windows.Forms;
using jalrero.KSOrderPrint.IPresenter;
using jalrero.KSOrderPrint.IService;
using Renrafen.ToolBox.Common;
using System.IO;
using Renrafen.CommonUtil;
using System.Collections.Generic;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.View;

namespace jalrero.KSOrderPrint.Presenter
{
    public class BatchDeleteOrderPresenter : IBatchDeleteOrderPresenter
    {
        /// <summary>
        /// Created on first access to View and cleared again by Dispose.
        /// </summary>
        private BatchDeleteOrderView _deleteOrderView = null;
        private readonly IBatchDeleteOrderService _deleteOrderService = null;
        private readonly IOrderListService _orderListService = null; 
        /// <summary>
        /// Ids captured by Start and read later by DeleteOrders; they stay set between dialogs
        /// until the next Start replaces them.
        /// </summary>
        private IList<int> _orderCode;

        /// <summary>
        /// 已经通过构造函数的方式，注入了接口的实现IOrderListService orderListService
        /// </summary>
        /// <param name="deleteOrderService"></param>
        /// <param name="orderListService"></param>
        public BatchDeleteOrderPresenter(IBatchDeleteOrderService deleteOrderService, IOrderListService orderListService)
        {
            _deleteOrderService = deleteOrderService;
            _orderListService = orderListService;
        }


        public BatchDeleteOrderView View
        {
            get
            {
                if (_deleteOrderView == null)
                {
                    _deleteOrderView = new BatchDeleteOrderView();
                    _deleteOrderView.Presenter = this;      //绑定两个对象 同时初始化两个对象
                }
                return _deleteOrderView;
            }
        }

        public DialogResult Start(IList<int> orderCode)
        {
            // Null or empty input returns Cancel without creating or showing the view, so
            // _orderCode keeps whatever an earlier Start stored.
            if (orderCode == null||orderCode.Count<1)
            {
                return DialogResult.Cancel;
            }
            _orderCode = orderCode;
            return View.ShowDialog();
        }

        public void OnDelete()
        {
             // DeleteOrders is passed as the work delegate; it ignores its parms argument and
             // reads the ids from _orderCode instead.
             ExcuteUseProgessBar.Excute("删除订单", DeleteOrders);

        }
        private object DeleteOrders(params object[] parms)
        {
            foreach (var id in _orderCode)
            {
                // Each id triggers a separate detail lookup, and all photo files are handled
                // before any database delete happens.
                foreach (var product in _orderListService.GetOrderDetailInfoByOrderId(id).billOrderProductList) 
                {
                    // Only the first pipe-separated entry is used: a Photo of "a.jpg|b.jpg" leads
                    // to deleting a.jpg only.
                    var images = product.Photo.Split('|');
                    if (images.Length == 0||string.IsNullOrEmpty(images[0]))
                    {
                        continue;
                    }
                    // The stored path is appended directly to AppConfig.CurrentDomainDirectory,
                    // with no separator added between them.
                    string fileName = AppConfig.CurrentDomainDirectory + images[0];
                    // The full photo path is checked and deleted.
                    string fileNamed = fileName;
                    // Missing files are skipped without error, so an order whose photo is already
                    // gone still gets deleted.
                    if (File.Exists(fileNamed))
                    {
                        File.Delete(fileNamed);                                
                    }
                }
            }
            // Orders are removed from the database only after every photo file has been handled;
            // an exception from a file delete leaves this method before this call.
            _deleteOrderService.Delete(_orderCode);
            // The return value is not read by OnDelete.
            return true;
        }

        public void Dispose()
        {
            // Does nothing when the view was never created or was already disposed.
            if (_deleteOrderView == null)
            {
                return;
            }
            // Clearing the back-reference first breaks the link between view and presenter before
            // the form is disposed.
            _deleteOrderView.Presenter = null;
            _deleteOrderView.Dispose();
            _deleteOrderView = null;
        }
    }
}
