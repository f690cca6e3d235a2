/*
 * Deletes a chosen set of orders through a modal confirmation dialog. Start stores the order ids
 * and shows the view, which is created on first use with this presenter attached. The view calls
 * OnDelete, which runs DeleteOrders under a progress-bar helper. DeleteOrders removes the first
 * photo file of each product line from disk and then deletes all stored orders with one service
 * call. Dispose detaches and releases the view.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.DbEntity.ViewEntity;
using jalrero.DOUYINOrderPrint.IPresenter;
using jalrero.DOUYINOrderPrint.IService;
using jalrero.DOUYINOrderPrint.View;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.CommonUtil;

namespace jalrero.DOUYINOrderPrint.Presenter
{
    public class BatchDeleteOrderPresenter : IBatchDeleteOrderPresenter
    {
        /// <summary>
        /// Created by the View getter on first access and set back to null by Dispose, so a later
        /// access builds a fresh view.
        /// </summary>
        private BatchDeleteOrderView _deleteOrderView;

        private readonly IBatchDeleteOrderService _deleteOrderService;
        private readonly IOrderListService _orderListService;

        /// <summary>
        /// Assigned by Start and read by DeleteOrders, so Start must run before the view can
        /// trigger OnDelete.
        /// </summary>
        private IList<int> _orderCode;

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
                    _deleteOrderView.Presenter = this;
                }
                return _deleteOrderView;
            }
        }

        public DialogResult Start(IList<int> orderCode)
        {
            // A null or empty list returns Cancel without ever opening the dialog, so DeleteOrders
            // is never reached with an empty list through Start.
            if (orderCode == null || orderCode.Count < 1)
            {
                return DialogResult.Cancel;
            }
            _orderCode = orderCode;
            return View.ShowDialog();
        }

        public void OnDelete()
        {
            // The helper invokes DeleteOrders through the delegate; DeleteOrders ignores the
            // parameters it receives.
            ExcuteUseProgessBar.Excute("删除订单", new ExcuteDelegate(this.DeleteOrders));
        }

        private object DeleteOrders(params object[] parms)
        {
            foreach (var orderCode in _orderCode)
            {
                foreach (var billOrderProductList in _orderListService.GetOrderDetailInfoByOrderId(orderCode).billOrderProductList)
                {
                    // Photo holds '|'-separated entries and only the first is used, e.g.
                    // "a.jpg|b.jpg" deletes only a.jpg; a line whose first entry is empty is
                    // skipped.
                    string[] photos = billOrderProductList.Photo.Split('|');
                    if ((photos.Length == 0) || string.IsNullOrEmpty(photos[0]))
                        continue;
                    // The relative entry is appended to the application directory by plain string
                    // concatenation.
                    string destTagetPath = Renrafen.CommonUtil.AppConfig.CurrentDomainDirectory + photos[0];
                    // The full photo path is checked and deleted.
                    string photoPath = destTagetPath;
                    // A photo that is already gone is skipped silently rather than treated as an
                    // error.
                    if (File.Exists(photoPath))
                    {
                        File.Delete(photoPath);
                    }
                }
            }
            // Records are deleted only after every photo pass finishes, so an exception from
            // File.Delete leaves all orders in the database.
            _deleteOrderService.Delete(_orderCode);
            return true;
        }

        public void Dispose()
        {
            // Returns at once when the view was never created.
            if (_deleteOrderView == null)
                return;
            _deleteOrderView.Presenter = null;
            _deleteOrderView.Dispose();
            _deleteOrderView = null;
        }
    }
}
