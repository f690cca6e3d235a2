/*
 * Deletes a batch of orders. Start keeps the order ids. OnDelete then removes each order's first
 * product photo file from the application directory and asks the delete service to remove the
 * orders. The view is created on first access and linked back to this presenter; Dispose unlinks
 * and disposes it.
 */
using System;
using System.Collections.Generic;
using jalrero.OrderSaleQuery.IService;
using jalrero.OrderSaleQuery.View;
using jalrero.OrderSaleQuery.IPresenter;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.DbEntity.ViewEntity;
using System.IO;
using Renrafen.CommonUtil;

namespace jalrero.OrderSaleQuery.Presenter
{
    public class BatchDeleteOrderPresenter : IBatchDeleteOrderPresenter
    {
        BatchDeleteOrderView _deleteOrderView;
        IBatchDeleteOrderService _deleteOrderService;
        IOrderListService _orderListService;

        /// <summary>
        /// Order ids set by Start and read by OnDelete, so Start must be called first.
        /// </summary>
        private IList<int> _orderCode;
        public BatchDeleteOrderPresenter (IBatchDeleteOrderService deleteOrderService,IOrderListService orderListService)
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
                    _deleteOrderView.Presenter = this;
                }
                return _deleteOrderView;
            }
        }

        public void Start(IList<int> orderCode)
        {
            _orderCode = orderCode;
        }

        public void OnDelete()
        {
            // Photo files are removed while the orders still exist, because their product lines
            // are read through the order list service before the service Delete runs.
            foreach (int id in _orderCode)
            {
                OrderAndProductDetailEntity entity = _orderListService.GetOrderDetailInfoByOrderId(id);
                foreach (Bill_orderProduct product in entity.billOrderProductList)
                {
                    // Only the first '|'-separated entry is used. For Photo "img/a.jpg|img/b.jpg"
                    // only img/a.jpg is appended to the domain directory, and an empty first entry
                    // is skipped.
                    string[] photoarr = product.Photo.Split('|');
                    if (photoarr.Length > 0 && !string.IsNullOrEmpty(photoarr[0]))
                    {
                        string fullpath = AppConfig.CurrentDomainDirectory + photoarr[0];
                        // The name checked and deleted is the full photo path.
                        if (File.Exists(fullpath))
                        {
                            File.Delete(fullpath);
                        }
                    }
                }
            }
            _deleteOrderService.Delete(_orderCode);
        }

        public void Dispose()
        {
            _deleteOrderView.Presenter = null;
            _deleteOrderView.Dispose();
            _deleteOrderView = null;
        }
    }
}
