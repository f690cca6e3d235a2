// BatchEditPrintInfoPresenter (批量修改 → 打印信息): no part of this tool holds it; written after the Kuaishou tool's (projects/jalrero.KSOrderPrint/Presenter/BatchEditPrintInfoPresenter.cs)
// with the members this tool's order list and dialog use: the chosen orders waiting for payment or delivery (the tool's BatchEditPrintInfoService, part 189) get the
// chosen sender, express-slip template, printer and waybill numbers (from the template's start number, as the Kuaishou dialog's 确定 gives them; an e-waybill
// template's numbers come when it prints), and are saved without being printed.
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.IPresenter;
using jalrero.YZOrderPrint.IService;
using jalrero.YZOrderPrint.View;
using Renrafen.ToolBox.Common;

namespace jalrero.YZOrderPrint.Presenter
{
    public class BatchEditPrintInfoPresenter : IBatchEditPrintInfoPresenter, IPresenterBase
    {
        private readonly IBatchEditPrintInfoService _batchEditPrintInfoService;
        //获取或创建运单号
        private readonly IShipTmpAndLogisticNoPresenter _shipTmpAndLogisticNoPresenter;
        private IChooseSalerPresenter _chooseSalerPresenter;
        private BatchEditPrintInfoView _batchEditPrintInfoView;
        private IList<Bill_order> _outOrders;

        public BatchEditPrintInfoPresenter(IBatchEditPrintInfoService batchEditPrintInfoService, IShipTmpAndLogisticNoPresenter shipTmpAndLogisticNoPresenter)
        {
            _batchEditPrintInfoService = batchEditPrintInfoService;
            _shipTmpAndLogisticNoPresenter = shipTmpAndLogisticNoPresenter;
        }

        public IChooseSalerPresenter ChooseSalerPresenter
        {
            get { return _chooseSalerPresenter ?? (_chooseSalerPresenter = ObjectGetter.GetPresenter<IChooseSalerPresenter>()); }
        }

        private BatchEditPrintInfoView View
        {
            get { return _batchEditPrintInfoView ?? (_batchEditPrintInfoView = new BatchEditPrintInfoView { Presenter = this }); }
        }

        public DialogResult Start(IList<int> orderCode, out IList<Bill_order> billOrders)
        {
            // Cleared on every start so a cancelled dialog returns an empty list rather than the previous run's orders.
            _outOrders = new List<Bill_order>();
            billOrders = null;
            Dictionary<int, string> orderProductNames = null;
            IList<Bill_order> billOrdersList = orderCode == null ? null : _batchEditPrintInfoService.GetBillOrders(orderCode, out orderProductNames);
            if (billOrdersList == null || billOrdersList.Count == 0)
            {
                View.ShowTips();
                return DialogResult.Cancel;
            }
            View.BindView(billOrdersList, orderProductNames);
            IList<int> shops = new List<int>();
            foreach (Bill_order order in billOrdersList)
            {
                if (!shops.Contains(order.Shopid))
                {
                    shops.Add(order.Shopid);
                }
            }
            // The sender and waybill sub-views must be started before the dialog opens.
            ChooseSalerPresenter.Start(View.ChooseSalerView1, shops);
            _shipTmpAndLogisticNoPresenter.Start(View.ShipTmpAndLogisticNoView, true, false, false);
            DialogResult dialogResult = View.ShowDialog();
            billOrders = _outOrders;
            return dialogResult;
        }

        /// <summary>
        /// 检查发货人与快递单模板（电子面单模板不是错误）
        /// </summary>
        public string Check()
        {
            string error = _shipTmpAndLogisticNoPresenter.Check();
            return ChooseSalerPresenter.Check() + (error == "电子面单" ? string.Empty : error);
        }

        /// <summary>
        /// 记下发货人、快递单模板、打印机与运单号并保存（不记为已打印）；返回分配运单号的错误
        /// </summary>
        public string OnUpdateBill(IList<Bill_order> billOrders, bool isUnite)
        {
            billOrders = ChooseSalerPresenter.SaveOrder(billOrders, false);
            string errors;
            if (_shipTmpAndLogisticNoPresenter.Check() == "电子面单")
            {
                _shipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(billOrders, isUnite, false, out errors);
            }
            else
            {
                _shipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(billOrders, isUnite, false, out errors);
            }
            if (string.IsNullOrEmpty(errors))
            {
                _batchEditPrintInfoService.UpdateBill(billOrders);
                _outOrders = billOrders;
            }
            return errors;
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
