/*
 * Deletes a batch of orders after the user confirms in a dialog. Start stores the order ids and
 * shows the view modally, and the view calls OnDelete, which runs DeleteOrders under a progress
 * bar. DeleteOrders first removes each order product's photo file from disk, then deletes all
 * stored orders through the delete service in one call. The view is created on first access and
 * unlinked and disposed in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.DYDDOrderPrint.View;
using jalrero.DYDDOrderPrint.IPresenter;
using jalrero.DYDDOrderPrint.IService;
using jalrero.DYDDOrderPrint.DbEntity;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using System.IO;
using Renrafen.CommonUtil;

namespace jalrero.DYDDOrderPrint.Presenter
{
    public class BatchDeleteOrderPresenter:IBatchDeleteOrderPresenter
    {
        private BatchDeleteOrderView _deleteOrderView;
        private IBatchDeleteOrderService _deleteOrderService;
        IOrderListService _orderListService;
        IList<int> _orderCode;

        public BatchDeleteOrderPresenter(IBatchDeleteOrderService deleteOrderService ,IOrderListService orderListService)
        {
            _deleteOrderService = deleteOrderService;
            _orderListService = orderListService;
        }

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
            // A null or empty id list returns Cancel without creating or showing the view, and
            // _orderCode keeps whatever it held before.
            if (orderCode == null || orderCode.Count < 1)
            {
                return DialogResult.Cancel;
            }
            // DeleteOrders reads this field later, so it must be set before ShowDialog lets the
            // view call OnDelete.
            _orderCode = orderCode;
            return View.ShowDialog();
        }

        public void OnDelete()
        {
            ExcuteUseProgessBar.Excute("删除订单",DeleteOrders);
        }


        private object DeleteOrders(params object[] parms)
        {
            foreach (int billCode in _orderCode)
            {
                foreach (Bill_orderProduct orderProduct in _orderListService.GetOrderDetailInfoByOrderId(billCode).billOrderProductList)
                {
                    // Photo holds '|'-separated paths, and only the first segment is used,
                    // relative to the application directory; for "a.jpg|b.jpg" only <appdir>a.jpg
                    // is deleted.
                    string[] p = orderProduct.Photo.Split('|');
                    if (p != null && p.Length>0 && !string.IsNullOrEmpty(p[0]))
                    {
                        string targetPath = AppConfig.CurrentDomainDirectory + p[0];
                        // The full photo path is checked and deleted.
                        string newFileName = targetPath;
                        if (File.Exists(newFileName))
                        {
                            File.Delete(newFileName);
                        }
                    }
                   
                }
            }
            // Orders are deleted in the database only after every photo has been handled, so an
            // exception from File.Delete stops the method before this call.
            _deleteOrderService.Delete(_orderCode);
            return true;
        }

        public void Dispose()
        {
            // Dispose returns early when View was never accessed.
            if (_deleteOrderView == null)
                return;
            _deleteOrderView.Presenter = null;
            _deleteOrderView.Dispose();
            _deleteOrderView = null;
        }
    }
}
