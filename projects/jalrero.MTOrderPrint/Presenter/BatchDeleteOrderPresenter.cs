/*
 * Runs a confirmation dialog for deleting a given list of order ids. Start keeps the id list and
 * shows the dialog. OnDelete runs DeleteOrders under a progress bar helper. DeleteOrders first
 * removes the photo file each product line points to, then deletes the orders. Photo lookups go
 * through the order list service and the final delete through the batch delete service; the
 * constructor supplies both.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using jalrero.MTOrderPrint.IPresenter;
using jalrero.MTOrderPrint.IService;
using jalrero.MTOrderPrint.View;

namespace jalrero.MTOrderPrint.Presenter
{
    public class BatchDeleteOrderPresenter : IBatchDeleteOrderPresenter
    {
        #region fields

        private BatchDeleteOrderView _deleteOrderView;

        private IBatchDeleteOrderService _deleteOrderService;

        private IOrderListService _orderListService;

        private IList<int> _orderCode;

        #endregion fields

        #region ctor

        public BatchDeleteOrderPresenter(IBatchDeleteOrderService deleteOrderService, IOrderListService orderListService)
        {
            _deleteOrderService = deleteOrderService;
            _orderListService = orderListService;
        }

        #endregion ctor

        #region properties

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

        #endregion properties

        /// <summary>
        /// A null or empty list returns Cancel without showing the dialog, so _orderCode is
        /// replaced only when there is something to delete.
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
            ExcuteUseProgessBar.Excute("删除订单", DeleteOrders);
        }

        /// <summary>
        /// The params argument is ignored; the ids come from _orderCode, which Start sets.
        /// </summary>
        private object DeleteOrders(params object[] parms)
        {
            
            
            foreach (int i in _orderCode)
            {
                var orderAndProductDetailEntity = _orderListService.GetOrderDetailInfoByOrderId(i);
                foreach (var orders in orderAndProductDetailEntity.billOrderProductList)
                {
                    // Photo holds '|'-separated relative paths, and only the first entry is
                    // removed. For example, "a.jpg|b.jpg" deletes only CurrentDomainDirectory +
                    // "a.jpg". An empty first entry skips the line.
                    var au = orders.Photo.Split('|');
                    if (au.Length>0&&!string.IsNullOrEmpty(au[0]))
                    {
                        string bcd = AppConfig.CurrentDomainDirectory + au[0];
                        
                        // The full photo path is checked and deleted.
                        string bcdy= bcd;
                        if (File.Exists(bcdy))
                        {
                            File.Delete(bcdy);
                        }
                    }
                }
            }
            
            // Runs after the photo loop, which needs each order's details by id to find the files.
            _deleteOrderService.Delete(_orderCode);

            return true;
        }

        /// <summary>
        /// Returns early when no view was created. Otherwise it unlinks the presenter before
        /// disposing, and clears the field so a later View access builds a new form.
        /// </summary>
        public void Dispose()
        {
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
