// OrdersPrintPresenter: the written half of the tool's print presenter (part 169 holds its Douyin e-waybill members), after the Kuaishou and
// Mengtui tools' OrdersPrintPresenter in its plainest form: express slips (单个/合并打印, with the express template and printer of the print
// settings, through the template presenter and OrdersPrintLogisticsSingleService) and delivery notes (the delivery-note template and printer of
// the print settings, through OrdersPrintDeliveryService), each order then marked printed; the delivery-note templates are managed in the
// delivery-note module's manager. An e-waybill template of the Douyin e-waybill source goes to part 169's PrintedDYDzmd.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using jalrero.BRINERENOrderPrint.DbEntity;
using jalrero.BRINERENOrderPrint.IPresenter;
using jalrero.BRINERENOrderPrint.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.BRINERENOrderPrint.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter, IPresenterBase
    {
        private readonly IOrderListService _orderListService;
        private readonly IOrdersPrintLogisticsSingleService _ordersPrintLogisticsSingleService;
        private readonly IOrdersPrintDeliveryService _ordersPrintDeliveryService;
        private readonly IPrintSetService _printSetService;
        private readonly IInvoiceTemService _invoiceTemService;
        private IShipTmpAndLogisticNoPresenter _shipTmpAndLogisticNoPresenter;

        public OrdersPrintPresenter(IOrderListService orderListService, IOrdersPrintLogisticsSingleService ordersPrintLogisticsSingleService,
            IOrdersPrintDeliveryService ordersPrintDeliveryService, IPrintSetService printSetService, IInvoiceTemService invoiceTemService,
            IEncryptAndDecryptDataService encryptAndDecryptDataService)
        {
            _encryptAndDecryptDataService = encryptAndDecryptDataService;
            _orderListService = orderListService;
            _ordersPrintLogisticsSingleService = ordersPrintLogisticsSingleService;
            _ordersPrintDeliveryService = ordersPrintDeliveryService;
            _printSetService = printSetService;
            _invoiceTemService = invoiceTemService;
        }

        /// <summary>
        /// 快递模板与打印机（打印设置中的默认快递单模板和打印机）
        /// </summary>
        public IShipTmpAndLogisticNoPresenter ShipTmpAndLogisticNoPresenter
        {
            get
            {
                if (_shipTmpAndLogisticNoPresenter == null)
                {
                    _shipTmpAndLogisticNoPresenter = ObjectGetter.GetPresenter<IShipTmpAndLogisticNoPresenter>();
                }
                return _shipTmpAndLogisticNoPresenter;
            }
        }

        /// <summary>
        /// 单个打印快递单：每个订单一张
        /// </summary>
        public void StartLogisticsSingleView(IList<Bill_order> billOrderList)
        {
            PrintLogistics(billOrderList, false);
        }

        /// <summary>
        /// 合并打印快递单：同一收货人的订单一张
        /// </summary>
        public void StartLogisticsPluralityView(IList<Bill_order> billOrderList)
        {
            PrintLogistics(billOrderList, true);
        }

        private void PrintLogistics(IList<Bill_order> billOrderList, bool isUnite)
        {
            Sys_shipTemplate template = ShipTmpAndLogisticNoPresenter.ShipTemplate;
            string printer = ShipTmpAndLogisticNoPresenter.Printer;
            if (template == null || string.IsNullOrEmpty(printer))
            {
                XtraMessageBox.Show("请先在【打印设置】中选择默认快递单模板和快递单打印机！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // an e-waybill template while the e-waybill source is Douyin's (电子面单设置: ByMELLEDOR): the numbers come from Douyin and print
            // through the print component of the "pddTool" setting
            if (template.IsDzmd && Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintType", "CaiNiaoPrintTypeValue", "ByShop") == "ByMELLEDOR")
            {
                PrintedDYDzmd(billOrderList, isUnite, false, false, PrintToolGetter.GetPrintTool(Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "pddTool", "pddToolValue", "")));
                return;
            }
            string errors;
            Dictionary<string, IList<Bill_order>> printGroups = ShipTmpAndLogisticNoPresenter.AutoSaveLogisticCompany(billOrderList, isUnite, true, out errors);
            _ordersPrintLogisticsSingleService.LogisticsPrinted(printGroups, template, printer);
            foreach (Bill_order order in billOrderList)
            {
                _orderListService.SaveOrder(new Bill_order
                {
                    Id = order.Id,
                    Islogisticsprinted = 1,
                    Logisticsprinttime = DateTime.Now,
                    Logisticsprinter = printer,
                    Logisticsprinttmpid = template.Id,
                    Logisticsprinttmpname = template.ShipTemplateName
                });
            }
        }

        /// <summary>
        /// 打印发货单：每个订单一张
        /// </summary>
        public void PrintDelivery(IList<Bill_order> billOrderList)
        {
            Bill_printSet printSet = _printSetService.GetPrintSet();
            Sys_invoiceTmp invoiceTmp = null;
            foreach (Sys_invoiceTmp tmp in _invoiceTemService.GetAllInvoiceTem())
            {
                if (printSet != null && tmp.Id == printSet.Defaultinvoicetmpid)
                {
                    invoiceTmp = tmp;
                }
            }
            if (invoiceTmp == null || string.IsNullOrEmpty(printSet.Invoicetmpprinter))
            {
                XtraMessageBox.Show("请先在【打印设置】中选择默认发货单模板和发货单打印机！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            Dictionary<string, IList<Bill_order>> printGroups = new Dictionary<string, IList<Bill_order>>();
            foreach (Bill_order order in billOrderList)
            {
                printGroups[order.Ordercode] = new List<Bill_order> { order };
            }
            _ordersPrintDeliveryService.DeliveryPrinted(printGroups, printSet.Invoicetmpprinter, invoiceTmp.Tmpname);
            foreach (Bill_order order in billOrderList)
            {
                _orderListService.SaveOrder(new Bill_order { Id = order.Id, Isdeliveryprinted = 1, Deliveryprinttime = DateTime.Now, Deliveryprintno = order.Ordercode });
            }
        }

        /// <summary>
        /// 发货单模板管理（发货单模块的模板管理窗口）
        /// </summary>
        public void StartInvoiceTemplateManageView(string shipTemplateName)
        {
            ObjectGetter.GetPresenter<IInvoiceTemplateManagePresenter>().Start();
        }
    }
}
