// BatchEditPrintInfoPresenter: 批量修改 → 打印信息 (no part of this tool holds it), written after the Pinduoduo tool's (part 202) with the members
// this tool's order list and dialog use: the chosen orders get the chosen sender, express-slip template, printer and waybill numbers (from the
// template's starting number, as the express-slip print gives them; an e-waybill template's numbers come when it prints), without printing;
// the dialog's 预览结果, 合并打印 (kept) and e-waybill print (part 220) go through the print presenter, whose sender and template presenters serve it.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IPresenter;
using jalrero.SnOrderPrint.IService;
using jalrero.SnOrderPrint.View;
using Renrafen.ToolBox.Common;

namespace jalrero.SnOrderPrint.Presenter
{
    public class BatchEditPrintInfoPresenter : IBatchEditPrintInfoPresenter, IPresenterBase
    {
        private readonly IOrderListService _orderListService;
        private BatchEditPrintInfoView _view;
        private IChooseSalerPresenter _chooseSalerPresenter;
        private IShipTmpAndLogisticNoPresenter _shipTmpAndLogisticNoPresenter;
        private IList<Bill_order> _outOrders;
        private OrdersPrintPresenter _ordersPrintPresenter;

        public BatchEditPrintInfoPresenter(IOrderListService orderListService)
        {
            _orderListService = orderListService;
        }

        private BatchEditPrintInfoView View
        {
            get { return _view ?? (_view = new BatchEditPrintInfoView { Presenter = this }); }
        }

        private IChooseSalerPresenter ChooseSalerPresenter
        {
            get { return _chooseSalerPresenter ?? (_chooseSalerPresenter = PrintPresenter.ChooseSalerPresenter); }
        }

        private IShipTmpAndLogisticNoPresenter ShipTmpAndLogisticNoPresenter
        {
            get { return _shipTmpAndLogisticNoPresenter ?? (_shipTmpAndLogisticNoPresenter = PrintPresenter.ShipTmpAndLogisticNoPresenter); }
        }

        /// <summary>
        /// 订单打印的公用的presenter（电子面单取号打印）
        /// </summary>
        private OrdersPrintPresenter PrintPresenter
        {
            get { return _ordersPrintPresenter ?? (_ordersPrintPresenter = (OrdersPrintPresenter)ObjectGetter.GetPresenter<IOrdersPrintPresenter>()); }
        }

        public DialogResult Start(IList<int> orderCode, out IList<Bill_order> billOrders)
        {
            _outOrders = null;
            IList<Bill_order> orders = _orderListService.GetOrderListByIds(orderCode);
            View.BindView(orders);
            List<int> shopIds = new List<int>();
            foreach (Bill_order order in orders)
            {
                if (!shopIds.Contains(order.Shopid))
                {
                    shopIds.Add(order.Shopid);
                }
            }
            ChooseSalerPresenter.Start(View.ChooseSalerView1, shopIds);
            ShipTmpAndLogisticNoPresenter.Start(View.ShipTmpAndLogisticNoView, true, false, false);
            DialogResult dr = View.ShowDialog();
            billOrders = _outOrders;
            return dr;
        }

        /// <summary>
        /// 检查发货人与快递单模板（电子面单模板不是错误）
        /// </summary>
        public string Check()
        {
            string error = ShipTmpAndLogisticNoPresenter.Check();
            return ChooseSalerPresenter.Check() + (error == "电子面单" ? string.Empty : error);
        }

        /// <summary>
        /// 记下发货人、快递单模板、打印机与运单号并保存（不记为已打印）；返回分配运单号的错误
        /// </summary>
        public string OnUpdateBill(IList<Bill_order> billOrders, bool isUnite)
        {
            billOrders = ChooseSalerPresenter.SaveOrder(billOrders, true);
            string errors;
            if (ShipTmpAndLogisticNoPresenter.Check() == "电子面单")
            {
                ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(billOrders, isUnite, true, out errors);
            }
            else
            {
                ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(billOrders, isUnite, true, out errors, false);
            }
            _outOrders = billOrders;
            return errors;
        }

        /// <summary>
        /// 所选模板是否电子面单模板
        /// </summary>
        public bool IsDzmd()
        {
            return ShipTmpAndLogisticNoPresenter.Check() == "电子面单";
        }

        /// <summary>
        /// 按起始运单号生成运单号（不保存）
        /// </summary>
        public Dictionary<string, IList<Bill_order>> AutoCreateLogisticNo(IList<Bill_order> listOrder, bool isUnite, out string errors)
        {
            return ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(listOrder, isUnite, false, out errors, false);
        }

        /// <summary>
        /// 电子面单取号打印或预览
        /// </summary>
        public string LogisticsPrintedDzmd(IList<Bill_order> billOrderList, bool isUnite, bool isView)
        {
            return PrintPresenter.LogisticsPrintedDzmd(billOrderList, isUnite, isView);
        }

        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue)
        {
            return ShipTmpAndLogisticNoPresenter.GetUserConfig(sectionGroup, section, configKey, defaultConfigValue);
        }

        public void SaveUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            ShipTmpAndLogisticNoPresenter.SaveUserConfig(sectionGroup, section, configKey, configValue);
        }

        /// <summary>
        /// 打印张数：合并时为收货人组数，否则为订单数
        /// </summary>
        public int GetTotalPrintCount(IList<Bill_order> listOrder, bool isUnite)
        {
            return isUnite ? ShipTmpAndLogisticNoPresenter.UniteOrder(new List<Bill_order>(listOrder)).Count : listOrder.Count;
        }

        /// <summary>
        /// 保存打印设置：所选打印机与快递模板
        /// </summary>
        public void SavePrintSet()
        {
            Bill_printSet printSet = ShipTmpAndLogisticNoPresenter.GetPrintSet();
            if (printSet == null)
            {
                return;
            }
            printSet.Logisticsprinters = ShipTmpAndLogisticNoPresenter.Printer;
            printSet.Defaultlogisticsid = ShipTmpAndLogisticNoPresenter.ShipTemplate == null ? 0 : ShipTmpAndLogisticNoPresenter.ShipTemplate.Id;
            printSet.Modifytime = DateTime.Now;
            ShipTmpAndLogisticNoPresenter.SavePrinterAndTmp(printSet);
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
