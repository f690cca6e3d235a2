/*
 * Backs a modal dialog for distributing orders. Start fills the view with the given orders and
 * shows it; the view is created on first use with this presenter attached. While the dialog is
 * open, the view fetches suppliers for a shop and calls DistributeOrder or CancleDistributeOrder.
 * Both calls pass straight to the service and report per-item errors through a ref dictionary.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IPresenter;
using jalrero.DOUYINOrderPrint.IService;
using jalrero.DOUYINOrderPrint.View;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;

namespace jalrero.DOUYINOrderPrint.Presenter
{
    /// <summary>
    /// 订单分流供应商
    /// </summary>
    public class DistributeOrderPresenter : IDistributeOrderPresenter
    {
        private DistributeOrderView _distributeOrderView;
        private readonly IDistributeOrderService _distributeOrderService;

        public DistributeOrderPresenter(IDistributeOrderService distributeOrderService)
        {
            _distributeOrderService = distributeOrderService;
        }

        public DistributeOrderView View
        {
            get
            {
                if (_distributeOrderView == null)
                {
                    _distributeOrderView = new DistributeOrderView();
                    // This view exposes its presenter through a property named Present.
                    _distributeOrderView.Present = this;
                }
                return _distributeOrderView;
            }
        }

        public void Start(IList<Bill_order> orderList)
        {
            View.InitView(orderList);
            // The dialog result is discarded, so callers learn nothing from Start about how the
            // dialog closed.
            View.ShowDialog();
        }

        public void Dispose()
        {
            // No null check, so the view must have been created through View or Start before
            // Dispose runs.
            _distributeOrderView.Present = null;
            _distributeOrderView.Dispose();
            _distributeOrderView = null;
        }

        /// <summary>
        /// 获取供应商
        /// </summary>
        public IList<Bean> GetSupplierList(int shopId)
        {
            return _distributeOrderService.GetSupplierList(shopId);
        }

        public bool DistributeOrder(Dictionary<int, List<Bill_order>> dicOrder, ref Dictionary<string, string> dicError)
        {
            // Orders arrive grouped under int keys; the service returns an overall bool and writes
            // error text into dicError, which it may also replace because it is passed by ref.
            return _distributeOrderService.DistributeOrder(dicOrder, ref dicError);
        }

        public bool CancleDistributeOrder(Dictionary<int, List<Bill_order>> dicOrder, ref Dictionary<string, string> dicError)
        {
            // Mirrors DistributeOrder with the same grouping and error reporting, but undoes a
            // distribution.
            return _distributeOrderService.CancleDistributeOrder(dicOrder, ref dicError);
        }
    }
}
