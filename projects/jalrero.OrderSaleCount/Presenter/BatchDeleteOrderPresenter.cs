/*
 * Deletes a batch of orders chosen elsewhere. Start records the order ids. OnDelete first removes
 * each order's locally stored product photo files, then asks the batch-delete service to delete
 * the orders. The view is built lazily and linked back to this presenter, and Dispose breaks that
 * link.
 */
using System;
using System.Collections.Generic;
using jalrero.OrderSaleCount.View;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.DbEntity.ViewEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.OrderSaleCount.Presenter
{
    /// <summary>
    /// 批量删除订单
    /// </summary>
    public class BatchDeleteOrderPresenter : IBatchDeleteOrderPresenter, IPresenterBase
    {
        private BatchDeleteOrderView _deleteOrderView;
        private IBatchDeleteOrderService _deleteOrderService;
        private IOrderListService _orderListService;

        /// <summary>
        /// Holds the ids passed to Start; OnDelete reads them, so Start must run first.
        /// </summary>
        private IList<int> _orderCode;

        public BatchDeleteOrderPresenter(IBatchDeleteOrderService deleteOrderService, IOrderListService orderListService)
        {
            this._deleteOrderService = deleteOrderService;
            this._orderListService = orderListService;
        }

        /// <summary>
        /// Builds the view on first access and points its Presenter back here; after Dispose clears
        /// the field, the next access builds a fresh view.
        /// </summary>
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

        #region 加载数据源
        /// <summary>
        /// 加载数据源
        /// </summary>
        /// <param name="orderCode">订单编号</param>
        public void Start(IList<int> orderCode)
        {
            this._orderCode = orderCode;
        }
        #endregion

        #region 删除按钮事件
        /// <summary>
        /// 删除按钮事件
        /// </summary>
        public void OnDelete()
        {
            foreach (int id in _orderCode)
            {
                // Details are loaded one order at a time so that each order's product list can be
                // walked for photos.
                OrderAndProductDetailEntity order = _orderListService.GetOrderDetailInfoByOrderId(id);

                foreach (Bill_orderProduct prod in order.billOrderProductList)
                {
                    // Photo may hold several paths joined by '|', and only the first is treated as
                    // a file to remove; for example "img/a.jpg|img/b.jpg" yields "img/a.jpg".
                    string[] urls = prod.Photo.Split('|');
                    if (urls.Length > 0 && !string.IsNullOrEmpty(urls[0]))
                    {
                        // This is plain concatenation, so the stored path must already fit onto
                        // the application directory without an added separator.
                        string photoPath = AppConfig.CurrentDomainDirectory + urls[0];

                        // The value checked and deleted is the full path including the file name.
                        string fileUrl = photoPath;

                        if (System.IO.File.Exists(fileUrl))
                        {
                            System.IO.File.Delete(fileUrl);
                        }
                    }
                }
            }
            // Runs only after every photo loop has finished, and passes the whole id list in one
            // call.
            _deleteOrderService.Delete(_orderCode);
        }
        #endregion

        public void Dispose()
        {
            _deleteOrderView.Presenter = null;
            _deleteOrderView.Dispose();
            _deleteOrderView = null;
        }
    }
}
