// BatchEditPrintInfoPresenter: 批量修改 → 打印信息 (no part of this tool holds it), as the Suning tool's written one (after part 202): the chosen
// orders get the chosen sender, express-slip template, printer and waybill numbers (from the template's starting number) and are saved; with an
// e-waybill template the numbers are fetched and the slips printed (part 220). The sender and template presenters are the print presenter's.
using System;
using System.Collections.Generic;
using jalrero.DDOrderPrint.DbEntity;
using jalrero.DDOrderPrint.IPresenter;
using jalrero.DDOrderPrint.IService;
using jalrero.DDOrderPrint.View;
using Renrafen.ToolBox.Common;

namespace jalrero.DDOrderPrint.Presenter
{
    public class BatchEditPrintInfoPresenter : IBatchEditPrintInfoPresenter, IPresenterBase
    {
        private readonly IBatchEditPrintInfoService _service;
        private OrdersPrintPresenter _ordersPrintPresenter;

        public BatchEditPrintInfoPresenter(IBatchEditPrintInfoService service)
        {
            _service = service;
        }

        /// <summary>
        /// 订单打印的公用的presenter（电子面单取号打印）
        /// </summary>
        private OrdersPrintPresenter PrintPresenter
        {
            get { return _ordersPrintPresenter ?? (_ordersPrintPresenter = (OrdersPrintPresenter)ObjectGetter.GetPresenter<IOrdersPrintPresenter>()); }
        }

        private IShipTmpAndLogisticNoPresenter ShipTmpAndLogisticNoPresenter
        {
            get { return PrintPresenter.ShipTmpAndLogisticNoPresenter; }
        }

        /// <summary>
        /// 批量修改打印信息：所选订单的发货人、快递单模板（快递公司）、打印机与运单号
        /// </summary>
        public void Start(IList<int> orderIds)
        {
            Dictionary<int, string> dicInfo;
            IList<Bill_order> orders = _service.GetBillOrders(orderIds, out dicInfo) ?? new List<Bill_order>();
            List<int> shopIds = new List<int>();
            foreach (Bill_order order in orders)
            {
                if (!shopIds.Contains(order.Shopid))
                {
                    shopIds.Add(order.Shopid);
                }
            }
            using (BatchEditPrintInfoView view = new BatchEditPrintInfoView { Presenter = this })
            {
                view.BindView(orders, dicInfo);
                PrintPresenter.ChooseSalerPresenter.Start(view.ChooseSalerView1, shopIds);
                ShipTmpAndLogisticNoPresenter.Start(view.ShipTmpAndLogisticNoView, true, false, false);
                view.ShowDialog();
            }
        }

        /// <summary>
        /// 检查发货人与快递单模板（电子面单模板不是错误）
        /// </summary>
        public string Check()
        {
            string error = ShipTmpAndLogisticNoPresenter.Check();
            return PrintPresenter.ChooseSalerPresenter.Check() + (error == "电子面单" ? string.Empty : error);
        }

        /// <summary>
        /// 所选模板是否电子面单模板
        /// </summary>
        public bool IsDzmd()
        {
            return ShipTmpAndLogisticNoPresenter.Check() == "电子面单";
        }

        /// <summary>
        /// 记下发货人、快递单模板、打印机与运单号并保存（不记为已打印）；返回分配运单号的错误
        /// </summary>
        public string OnUpdateBill(IList<Bill_order> billOrders, bool isUnite)
        {
            billOrders = PrintPresenter.ChooseSalerPresenter.SaveOrder(billOrders, false);
            string errors;
            AutoCreateLogisticNo(billOrders, isUnite, out errors);
            if (string.IsNullOrEmpty(errors))
            {
                _service.UpdateBill(billOrders);
            }
            return errors;
        }

        /// <summary>
        /// 按起始运单号生成运单号（不保存）
        /// </summary>
        public Dictionary<string, IList<Bill_order>> AutoCreateLogisticNo(IList<Bill_order> listOrder, bool isUnite, out string errors)
        {
            return ShipTmpAndLogisticNoPresenter.AutoCreateLogisticNo(listOrder, isUnite, false, out errors);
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
        }
    }
}
