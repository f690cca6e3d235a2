// BatchEditSellerNotePresenter: the seller's note (卖家备注) of JD orders: the order list's 批量修改备注 dialog and the note saved in the
// order detail, both sent to JD (360buy.order.vender.remark.update) and kept in the tool; no part of this tool holds it, written after the
// Taobao tool's (part 164) on JD's note request.
using System.Collections.Generic;
using System.Windows.Forms;
using BeltaRel.Request.Order;
using BeltaRel.Response.Order;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IPresenter;
using jalrero.JdOrderPrint.IService;
using jalrero.JdOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.JdOrderPrint.Presenter
{
    public class BatchEditSellerNotePresenter : IBatchEditSellerNotePresenter, IPresenterBase
    {
        private readonly IOrderListService _orderListService;
        private BatchEditSellerNoteView _view;
        private IList<Bill_order> _billOrders;

        public BatchEditSellerNotePresenter(IOrderListService orderListService)
        {
            _orderListService = orderListService;
        }

        public BatchEditSellerNoteView View
        {
            get
            {
                if (_view == null)
                {
                    _view = new BatchEditSellerNoteView();
                    _view.Presenter = this;
                }
                return _view;
            }
        }

        /// <summary>
        /// 批量修改所选订单的备注与旗帜；确定后返回改过的订单
        /// </summary>
        public DialogResult Start(IList<int> orderCode, out IList<Bill_order> billOrders)
        {
            _billOrders = _orderListService.GetOrderListByIds(orderCode);
            View.InitialView(_billOrders.Count == 1 ? _billOrders[0] : null);
            DialogResult result = View.ShowDialog();
            billOrders = _billOrders;
            return result;
        }

        /// <summary>
        /// 每个订单的备注先传到京东，成功的再存到本工具；失败的列出订单号与原因
        /// </summary>
        public string OnUpdateRemark(string remark, int flag)
        {
            string errors = string.Empty;
            foreach (Bill_order order in _billOrders)
            {
                order.Orderremark = remark;
                order.Orderremarkflag = flag;
                string error = Upload(order);
                if (error.Length > 0)
                {
                    errors += order.Ordercode + "：" + error + "\r\n";
                    continue;
                }
                _orderListService.SaveOrderDetail(order);
            }
            return errors;
        }

        public bool UploadRemark(Bill_order billOrder)
        {
            string error = Upload(billOrder);
            if (error.Length > 0)
            {
                MessageBox.Show("备注上传到京东失败：" + error, "提示");
            }
            return error.Length == 0;
        }

        private static string Upload(Bill_order order)
        {
            OrderVenderRemarkUpdateRequest request = new OrderVenderRemarkUpdateRequest { OrderId = order.Ordercode, Remark = order.Orderremark };
            OrderVenderRemarkUpdateResponse response = ToolServer.JD.Order.OrderVenderRemarkUpdate(request, order.Shopid);
            if (response == null)
            {
                return "京东没有应答";
            }
            return response.IsError ? DataConvert.ToString(response.ZhErrMsg) : string.Empty;
        }

        public void Dispose()
        {
            if (_view != null)
            {
                _view.Dispose();
                _view = null;
            }
        }
    }
}
