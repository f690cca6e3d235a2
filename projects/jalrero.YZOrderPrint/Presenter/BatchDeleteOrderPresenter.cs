// BatchDeleteOrderPresenter: the order list's 删除订单 (confirm, then delete the selected orders and their product pictures); no part of
// this tool holds it, written after the Taobao tool's (part 164).
// This tool's copy of the JD tool's (projects/jalrero.JdOrderPrint), in this tool's namespace.
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.IPresenter;
using jalrero.YZOrderPrint.IService;
using jalrero.YZOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.YZOrderPrint.Presenter
{
    public class BatchDeleteOrderPresenter : IBatchDeleteOrderPresenter, IPresenterBase
    {
        private BatchDeleteOrderView _deleteOrderView;
        private readonly IBatchDeleteOrderService _deleteOrderService;
        private readonly IOrderListService _orderListService;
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

        /// <summary>
        /// 确认后删除所选订单；未选订单时不打开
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
            ExcuteUseProgessBar.Excute("删除订单", new ExcuteDelegate(DeleteOrders), new object[0]);
        }

        /// <summary>
        /// 先删订单商品的本地图片，再删订单
        /// </summary>
        private object DeleteOrders(params object[] parms)
        {
            foreach (int orderId in _orderCode)
            {
                foreach (Bill_orderProduct item in _orderListService.GetOrderDetailInfoByOrderId(orderId).billOrderProductList)
                {
                    string[] arrFilenames = item.Photo.Split('|');
                    if (!string.IsNullOrEmpty(arrFilenames[0]) && File.Exists(AppConfig.CurrentDomainDirectory + arrFilenames[0]))
                    {
                        File.Delete(AppConfig.CurrentDomainDirectory + arrFilenames[0]);
                    }
                }
            }
            _deleteOrderService.Delete(_orderCode);
            return true;
        }

        public void Dispose()
        {
            if (_deleteOrderView != null)
            {
                _deleteOrderView.Dispose();
                _deleteOrderView = null;
            }
        }
    }
}
