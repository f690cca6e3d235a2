// BatchEditPrintInfoPresenter: 打印信息 (courier template and waybill numbers) of the chosen orders (no part of this tool holds it), after the
// Pinduoduo tool's presenter of the same name (part 202) with what this job needs: the waiting orders of BatchEditPrintInfoService, the
// express-slip templates of the order module, and the orders saved with their courier and waybill.
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.XPOrderPrint.DbEntity;
using jalrero.XPOrderPrint.IPresenter;
using jalrero.XPOrderPrint.IService;
using jalrero.XPOrderPrint.View;

namespace jalrero.XPOrderPrint.Presenter
{
    public class BatchEditPrintInfoPresenter : IBatchEditPrintInfoPresenter
    {
        private readonly IBatchEditPrintInfoService _batchEditPrintInfoService;
        private BatchEditPrintInfoView _batchEditPrintInfoView;
        private IList<Bill_order> _outOrders;

        public BatchEditPrintInfoPresenter(IBatchEditPrintInfoService batchEditPrintInfoService)
        {
            _batchEditPrintInfoService = batchEditPrintInfoService;
        }

        private BatchEditPrintInfoView View
        {
            get
            {
                if (_batchEditPrintInfoView == null)
                {
                    _batchEditPrintInfoView = new BatchEditPrintInfoView();
                    _batchEditPrintInfoView.Presenter = this;
                }
                return _batchEditPrintInfoView;
            }
        }

        /// <summary>
        /// 打开修改打印信息窗体（只有待付款、待发货的订单）
        /// </summary>
        public DialogResult Start(IList<int> orderCode, out IList<Bill_order> billOrders)
        {
            // Cleared on every start so a cancelled dialog returns an empty list rather than the
            // previous run's orders.
            _outOrders = new List<Bill_order>();
            Dictionary<int, string> orderCodeProductName;
            IList<Bill_order> billOrdersList = _batchEditPrintInfoService.GetBillOrders(orderCode, out orderCodeProductName);
            if (billOrdersList == null || billOrdersList.Count == 0)
            {
                XtraMessageBox.Show("所选订单中没有可修改打印信息的订单（只有待付款、待发货的订单可以修改）！", "提示");
                billOrders = null;
                return DialogResult.Cancel;
            }
            View.BindView(billOrdersList, orderCodeProductName);
            DialogResult dialogResult = View.ShowDialog();
            billOrders = _outOrders;
            return dialogResult;
        }

        public IList<Sys_shipTemplate> GetSysShipTemplatesList()
        {
            return _batchEditPrintInfoService.GetSysShipTemplatesList();
        }

        //发货信息
        public void OnUpdateBill(IList<Bill_order> billOrders)
        {
            _outOrders = billOrders;
            _batchEditPrintInfoService.UpdateBill(billOrders);
        }

        public void Dispose()
        {
            if (_batchEditPrintInfoView != null)
            {
                _batchEditPrintInfoView.Presenter = null;
                _batchEditPrintInfoView.Dispose();
                _batchEditPrintInfoView = null;
            }
        }
    }
}
