/*
 * Drives a modal dialog that deletes a chosen set of orders in one of two ways. Start with order
 * ids leads to OnDelete, which runs under a progress-bar helper, removes each product's local
 * photo file and then asks the service to delete the ids. Start with order entities leads to
 * OnDeleteNew, which hands the list to the service and follows its progress events. The finish
 * event sets the dialog result to OK, which closes the modal view and makes Start return OK.
 * Service events are subscribed in the constructor, so they last for the presenter's whole life.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.VPHOrderPrint.View;
using jalrero.VPHOrderPrint.IService;
using jalrero.VPHOrderPrint.IPresenter;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;
using jalrero.VPHOrderPrint.DbEntity;
using Renrafen.CommonUtil;
namespace jalrero.VPHOrderPrint.Presenter
{
    public class BatchDeleteOrderPresenter : IBatchDeleteOrderPresenter
    {
        private BatchDeleteOrderView _deleteOrderView;
        private IBatchDeleteOrderService _deleteOrderService;
        private IOrderListService _orderListService;
        private IList<int> _orderCode;
        private IList<Bill_order> _orderList;
        private IList<Bill_order> _deletedOrderList;
        private IBatchDeleteOrderListPresenter _deleteListPresenter;

        public BatchDeleteOrderPresenter(IBatchDeleteOrderService deleteOrderService, IOrderListService orderListService)
        {
            _deleteOrderService = deleteOrderService;
            _orderListService = orderListService;
            _deleteOrderService.CheckProgressChanged +=_deleteOrderService_CheckProgressChanged;
            _deleteOrderService.UpdateFinished += _deleteOrderService_UpdateFinished;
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
        /// Built with new on first read rather than through ObjectGetter, then reused.
        /// </summary>
        public IBatchDeleteOrderListPresenter deleteListPresenter
        {
            get
            {
                if (_deleteListPresenter == null)
                {
                    _deleteListPresenter = new BatchDeleteOrderListPresenter();
                }
                return _deleteListPresenter;
            }
        }

        /// <summary>
        /// Returns Cancel without showing anything when the list is null or empty. Otherwise it
        /// keeps the ids for OnDelete and returns the dialog's result.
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
        /// <summary>
        /// Same empty check as the id overload. The list is kept both here, for OnDeleteNew, and on
        /// the view.
        /// </summary>
        public DialogResult Start(IList<Bill_order> orderList)
        {
            if (orderList == null || orderList.Count < 1)
            {
                return DialogResult.Cancel;
            }
            _orderList = orderList;
            this.View.orderList = orderList;
            return View.ShowDialog();
        }

        public void OnDelete()
        {
            // The helper receives the object-returning overload below as the work to run under its
            // progress bar.
            ExcuteUseProgessBar.Excute("删除订单", OnDelete);
        }
        public object OnDelete(params object[] parms)
        {
            foreach (int item in _orderCode)
            {
                jalrero.VPHOrderPrint.DbEntity.ViewEntity.OrderAndProductDetailEntity old = _orderListService.GetOrderDetailInfoByOrderId(item);
                foreach (var pro in old.billOrderProductList)
                {
                    // Photo holds '|'-separated paths, and only the first part is deleted,
                    // relative to the application directory. For example, 'img/a.jpg|img/b.jpg'
                    // removes only CurrentDomainDirectory + 'img/a.jpg'.
                    string[] picUrl = pro.Photo.Split('|');
                    if (picUrl.Length > 0 && !string.IsNullOrEmpty(picUrl[0]))
                    {
                         string pic = AppConfig.CurrentDomainDirectory + picUrl[0];
                         // The full photo path is checked and deleted.
                         string n = pic;
                        // A file that is already gone is skipped, so the loop carries on.
                        if (System.IO.File.Exists(n))
                        {
                            System.IO.File.Delete(n);
                        }
                    }
                }
            }
            // Order records are deleted only after every photo pass is done. The true result goes
            // back to the progress helper.
            _deleteOrderService.Delete(_orderCode);
            return true;
        }

        public void OnDeleteNew()
        {
            // The bar maximum is the order count, so 40 orders gives a range of 0 to 40.
            View.InitialProgress("正在删除订单,请稍候......", _orderList.Count, 0);
            View.Flag = true;
            _deleteOrderService.DeleteOrderList(_orderList);
        }
        public void Stop()
        {
            _deleteOrderService.Stop();
        }

        /// <summary>
        /// Setting DialogResult on the modal view closes it, so Start(orderList) returns OK.
        /// </summary>
        void _deleteOrderService_UpdateFinished(int curValue, string progressInfo)
        {
            this.View.Flag = false;

            this.View.SetProgress(curValue, progressInfo);
            this.View.DialogResult = DialogResult.OK;
        }

        void _deleteOrderService_CheckProgressChanged(int curValue, string progressInfo)
        {
            View.SetProgress(curValue, progressInfo);

        }

        public void Dispose()
        {
            // Nothing to release if the view was never created.
            if (_deleteOrderView == null)
            {
                return;
            }
            // Detaches the presenter before disposing. Nulling the field lets View build a fresh
            // form on the next read.
            _deleteOrderView.Presenter = null;
            _deleteOrderView.Dispose();
            _deleteOrderView = null;
        }
    }
}
