/*
 * Deletes a batch of orders chosen by id after the user confirms in a modal view. Start stores the
 * ids and shows the view. The view calls OnDelete, which runs DeleteOrders under a progress bar.
 * For each order, DeleteOrders first removes the cached photo file of every product and then asks
 * the delete service to remove all the orders at once.
 */
using System;
using System.Collections.Generic;
using jalrero.TalvoVia.IPresenter;
using jalrero.TalvoVia.IService;
using jalrero.TalvoVia.View;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;
using System.IO;
using jalrero.TalvoVia.DbEntity.ViewEntity;
using Renrafen.CommonUtil;

namespace jalrero.TalvoVia.Presenter
{
    public class BatchDeleteOrderPresenter : IBatchDeleteOrderPresenter
    {
        #region 变量

        private BatchDeleteOrderView _deleteOrderView = null;
        private IBatchDeleteOrderService _deleteOrderService = null;
        private IOrderListService _orderListService = null;

        /// <summary>
        /// Order ids saved by Start and read later by DeleteOrders; they stay set until Start is
        /// called again.
        /// </summary>
        private IList<int> _orderCode;

        #endregion

        #region 构造

        public BatchDeleteOrderPresenter(IBatchDeleteOrderService deleteOrderService,IOrderListService orderListService)
        {
            _deleteOrderService = deleteOrderService;
            _orderListService = orderListService;
        }

        #endregion

        /// <summary>
        /// The view is created on first use and linked back to this presenter. Dispose clears it,
        /// so the next access builds a new one.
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

        #region IBatchDeleteOrderPresenter 成员
        /// <summary>
        /// A null or empty id list returns Cancel without showing any dialog. Otherwise the result
        /// is whatever the modal view returns.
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
            // Hands DeleteOrders to the progress-bar runner under the caption "删除订单".
            ExcuteUseProgessBar.Excute("删除订单",DeleteOrders);
        }
        #endregion

        /// <summary>
        /// The photo paths are read from order details while the orders still exist, so the files
        /// are removed before the service delete. The parameters are ignored, and the result is
        /// true whenever no exception is thrown.
        /// </summary>
        private object DeleteOrders(params object[] parms)
        {
            //将订单缓存的图片文件删除掉
            OrderAndProductDetailEntity orderAndProductDetailEntity = null;
            string[] picxx;
            string image;
            string directory;
            
            foreach (int orderId in _orderCode)
            {
                orderAndProductDetailEntity = _orderListService.GetOrderDetailInfoByOrderId(orderId);
                foreach (jalrero.TalvoVia.DbEntity.Bill_orderProduct productCahe in orderAndProductDetailEntity.billOrderProductList)
                {
                    // Only the first '|'-separated segment is treated as a file. For
                    // "img/a.jpg|img/b.jpg", only img/a.jpg is removed.
                    picxx = productCahe.Photo.Split('|');
                    if (picxx.Length > 0 && !string.IsNullOrEmpty(picxx[0]))
                    {
                        // The stored photo path is relative and is joined directly onto the
                        // application domain directory.
                        image = AppConfig.CurrentDomainDirectory + picxx[0];
                        // The full photo path is checked and deleted.
                        directory = image;
                        if (File.Exists(directory))
                        {
                            File.Delete(directory);
                        }
                    }
                }
            }
            // Every stored id is passed to the service in one call once the file cleanup has
            // finished.
            _deleteOrderService.Delete(_orderCode);
            return true;
        }

        #region IPresenterBase 成员

        public void Dispose()
        {
            if (_deleteOrderView == null)
            {
                return;
            }
            // The back-reference is cleared before the view is disposed, so the disposed view no
            // longer points at this presenter.
            _deleteOrderView.Presenter = null;
            _deleteOrderView.Dispose();
            _deleteOrderView = null;
        }

        #endregion
    }
}
