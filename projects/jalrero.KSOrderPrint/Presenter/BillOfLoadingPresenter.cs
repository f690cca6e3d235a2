/*
 * Shows the bill-of-loading dialog and prints it. Start asks the service to aggregate product
 * lines from the selected orders, binds them, loads the print settings and shows the view modally.
 * Printing goes through the goods print service, and a real print then marks each order referenced
 * by every product line as printed. GetPrinters lists the default printer first, followed by the
 * other installed printers without duplicates.
 */
using System;
using System.Collections.Generic;
using jalrero.KSOrderPrint.IPresenter;
using jalrero.KSOrderPrint.DbEntity;
using System.Drawing.Printing;
using jalrero.KSOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using jalrero.KSOrderPrint.IService;

namespace jalrero.KSOrderPrint.Presenter
{
    public class BillOfLoadingPresenter : IBillOfLoadingPresenter
    {
        private Bill_printSet _billPrintSet;
        private BillOfLoadingView _billOfLoadingView;
        private IOrdersPrintPresenter _ordersPrintPresenter;
        private IBillOfLoadingService _billOfLoadingService;
        private readonly IPrintSetService _printSetService;
        private readonly IGetGoodsPrintService _getGoodsPrintService;
        private readonly IOrderListService _orderListService;

        public BillOfLoadingPresenter(IBillOfLoadingService billOfLoadingService, IPrintSetService printSetService, IGetGoodsPrintService getGoodsPrintService, IOrderListService orderListService)
        {
            _billOfLoadingService = billOfLoadingService;
            _printSetService = printSetService;
            _getGoodsPrintService = getGoodsPrintService;
            _orderListService = orderListService;
        }

        public IOrdersPrintPresenter OrdersPrintPresenter
        {
            get
            {
                if (_ordersPrintPresenter == null)
                {
                    // Fetched from ObjectGetter on first use and cached for later calls.
                    _ordersPrintPresenter = ObjectGetter.GetPresenter<IOrdersPrintPresenter>();
                }
                return _ordersPrintPresenter;
            }
        }

        public BillOfLoadingView View
        {
            get
            {
                if (_billOfLoadingView == null)
                {
                    // Created without a Presenter; Start assigns it.
                    _billOfLoadingView = new BillOfLoadingView();
                }

                return _billOfLoadingView;
            }
            set { _billOfLoadingView = value; }
        }

        public void Start(IList<Bill_order> selectedOrders)
        {
            // Binding the products first also creates the view. Presenter and the print settings
            // are assigned after that, and both are in place before the modal dialog opens.
            GetBillProdect(selectedOrders);
            View.Presenter = this;
            _billPrintSet = _printSetService.GetPrintSet();
            View.InitialView(_billPrintSet);
            View.ShowDialog();
        }

        public IList<string> GetPrinters()
        {
            List<string> printers = new List<string>();

            try
            {
                PrintDocument Printer = new PrintDocument();
                string defaultPrinterName = Printer.PrinterSettings.PrinterName;

                // The default printer is added only when it has a name and that name does not
                // contain the no-default-printer text.
                if (!string.IsNullOrEmpty(defaultPrinterName) && defaultPrinterName.IndexOf("未设置默认打印机") <= -1)
                {
                    printers.Add(defaultPrinterName);
                }

                foreach (string printerName in PrinterSettings.InstalledPrinters)
                {
                    // Skips printers already in the list, which keeps the default printer from
                    // appearing twice.
                    if (printers.IndexOf(printerName) <= -1)
                    {
                        printers.Add(printerName);
                    }
                }

            }
            catch (Exception ex)
            {
                // After an exception the printers gathered so far are returned, which can be an
                // empty list.
                Log.WriteLog(ex);
            }

            return printers;
        }

        public void StartInvoiceTemplateManageView(string shipTemplateName)
        {
            OrdersPrintPresenter.StartInvoiceTemplateManageView(shipTemplateName);
        }

        public void GetBillProdect(IList<Bill_order> selectedOrders)
        {
            IList<Bill_orderProduct> listProductNum = _billOfLoadingService.GetBillProdect(selectedOrders);
            View.BindView(listProductNum);
        }

        public void PrintView(IList<Bill_orderProduct> productList,string printName)
        {
            _getGoodsPrintService.GetGoodsPrintedView(productList, printName, "提货单");
        }

        public void Print(IList<Bill_orderProduct> productList, string printName)
        {
            // The orders are marked only after the print call returns.
            _getGoodsPrintService.GetGoodsPrinted(productList, printName, "提货单");
            // 打印后设置已打印标记
            foreach (Bill_orderProduct product in productList)
            {
                // Ids is split on commas and each part is parsed as an order id, so "12,15" saves
                // two orders. An empty or non-numeric part makes Convert.ToInt32 throw and leaves
                // the earlier orders already saved.
                string[] ids = product.Ids.Split(',');
                foreach (string orderId in ids)
                {
                    // Each save uses a new entity that carries only the id and the printed flag,
                    // so an id that appears under two product lines is saved twice.
                    Bill_order bo = new Bill_order();
                    bo.IsBillOfLoadingPrinted = 1;
                    bo.Id = Convert.ToInt32(orderId);
                    _orderListService.SaveOrder(bo);
                }
            }
        }

    }
}
