// BatchEditPrintInfoPresenter (批量修改 → 打印信息): no part of this tool holds it; written after the Kuaishou tool's (projects/jalrero.KSOrderPrint/Presenter/BatchEditPrintInfoPresenter.cs)
// with the members this tool's order list and dialog use: the chosen orders waiting for payment or delivery (the tool's BatchEditPrintInfoService, part 189) get the
// chosen sender, express-slip template, printer and waybill numbers (from the template's start number, as the Kuaishou dialog's 确定 gives them; an e-waybill
// template's numbers come when it prints), and are saved without being printed; the dialog's 预览结果, 合并打印 (kept) and e-waybill print (part 220)
// go through the print presenter, whose sender and template presenters serve it.
using System;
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
        private IShipTmpAndLogisticNoPresenter _shipTmpAndLogisticNoPresenter;
        private IChooseSalerPresenter _chooseSalerPresenter;
        private BatchEditPrintInfoView _batchEditPrintInfoView;
        private IList<Bill_order> _outOrders;
        private OrdersPrintPresenter _ordersPrintPresenter;

        public BatchEditPrintInfoPresenter(IBatchEditPrintInfoService batchEditPrintInfoService, IShipTmpAndLogisticNoPresenter shipTmpAndLogisticNoPresenter)
        {
            _batchEditPrintInfoService = batchEditPrintInfoService;
            _shipTmpAndLogisticNoPresenter = shipTmpAndLogisticNoPresenter;
        }

        public IChooseSalerPresenter ChooseSalerPresenter
        {
            get { return _chooseSalerPresenter ?? (_chooseSalerPresenter = PrintPresenter.ChooseSalerPresenter); }
        }

        /// <summary>
        /// 订单打印的公用的presenter（电子面单取号打印）
        /// </summary>
        private OrdersPrintPresenter PrintPresenter
        {
            get { return _ordersPrintPresenter ?? (_ordersPrintPresenter = (OrdersPrintPresenter)ObjectGetter.GetPresenter<IOrdersPrintPresenter>()); }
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
            _shipTmpAndLogisticNoPresenter = PrintPresenter.ShipTmpAndLogisticNoPresenter;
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

        /// <summary>
        /// 所选模板是否电子面单模板
        /// </summary>
        public bool IsDzmd()
        {
            return _shipTmpAndLogisticNoPresenter.Check() == "电子面单";
        }

        /// <summary>
        /// 按起始运单号生成运单号（不保存）
        /// </summary>
        public Dictionary<string, IList<Bill_order>> AutoCreateLogisticNo(IList<Bill_order> listOrder, bool isUnite, out string errors)
        {
            return _shipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(listOrder, isUnite, false, out errors);
        }

        /// <summary>
        /// 电子面单按快递公司取号打印或预览
        /// </summary>
        public void LogisticsPrintedViewDzmd(string kdName, IList<Bill_order> billOrderList, bool isUnite, bool isLogisticsAndDelivery, bool isView, bool isSingle)
        {
            PrintPresenter.LogisticsPrintedViewDzmd(kdName, billOrderList, isUnite, isLogisticsAndDelivery, isView, isSingle);
        }

        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue)
        {
            return _shipTmpAndLogisticNoPresenter.GetUserConfig(sectionGroup, section, configKey, defaultConfigValue);
        }

        public void SaveUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            _shipTmpAndLogisticNoPresenter.SaveUserConfig(sectionGroup, section, configKey, configValue);
        }

        public int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite)
        {
            return _shipTmpAndLogisticNoPresenter.GetTotalPrintCount(listOrder, isUnite);
        }

        /// <summary>
        /// 保存打印设置：所选打印机与快递模板
        /// </summary>
        public void SavePrintSet()
        {
            Bill_printSet printSet = _shipTmpAndLogisticNoPresenter.GetPrintSet();
            if (printSet == null)
            {
                return;
            }
            printSet.Logisticsprinters = _shipTmpAndLogisticNoPresenter.Printer;
            printSet.Defaultlogisticsid = _shipTmpAndLogisticNoPresenter.ShipTemplate == null ? 0 : _shipTmpAndLogisticNoPresenter.ShipTemplate.Id;
            printSet.Modifytime = DateTime.Now;
            _shipTmpAndLogisticNoPresenter.SavePrinterAndTmp(printSet);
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
