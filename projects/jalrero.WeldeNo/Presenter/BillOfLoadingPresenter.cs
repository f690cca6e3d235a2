/*
 * Runs the pick-up list dialog for selected orders. Start asks the service for the product rows of
 * those orders and binds them, then loads the stored print settings into the view and shows it
 * modally. PrintView and Print pass the rows to the goods print service under the title 提货单, and
 * Print then marks every order behind each row as printed. GetPrinters supplies the printer
 * choices. Template management is handed to the order print presenter, which is resolved on first
 * use.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Printing;

using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

using jalrero.WeldeNo.IPresenter;
using jalrero.WeldeNo.IService;
using jalrero.WeldeNo.View;
using jalrero.WeldeNo.DbEntity;

namespace jalrero.WeldeNo.Presenter
{
    /// <summary>
    /// 提货单
    /// </summary>
    public class BillOfLoadingPresenter : IBillOfLoadingPresenter
    {
        Bill_printSet _billPrintSet;
        BillOfLoadingView _billOfLoadingView;
        IOrdersPrintPresenter _ordersPrintPresenter;
        IBillOfLoadingService _billOfLoadingService;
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

        #region IBillOfLoadingPresenter Members

        public IOrdersPrintPresenter OrdersPrintPresenter
        {
            get
            {
                if (_ordersPrintPresenter == null)
                {
                    // Resolved from ObjectGetter only when first needed and kept for later calls.
                    _ordersPrintPresenter = ObjectGetter.GetPresenter<IOrdersPrintPresenter>();
                }
                return _ordersPrintPresenter;
            }
        }

        public BillOfLoadingView View
        {
            get
            {
                // Unlike the other lazy views, this getter does not set Presenter; Start assigns
                // it.
                if (_billOfLoadingView == null)
                {
                    _billOfLoadingView = new BillOfLoadingView();
                }
                return _billOfLoadingView;
            }
            set
            {
                this._billOfLoadingView = value;
            }
        }

        public void Start(IList<Bill_order> selectedOrders)
        {
            // The View getter creates the dialog here, so the rows are bound before Presenter and
            // the print settings are set.
            GetBillProdect(selectedOrders);

            View.Presenter = this;
            _billPrintSet = _printSetService.GetPrintSet();
            View.InitialView(_billPrintSet);
            View.ShowDialog();
        }

        public IList<string> GetPrinters()
        {
            List<string> printerList = new List<string>();
            try
            {
                PrintDocument printer = new PrintDocument();
                // The default printer comes first, unless its name is empty or contains the "no
                // default printer set" text, and installed printers follow without duplicates. For
                // example, default P2 with P1, P2 and P3 installed gives P2, P1, P3.
                string curSel = printer.PrinterSettings.PrinterName;
                if (!string.IsNullOrEmpty(curSel))
                {
                    if (curSel.IndexOf("未设置默认打印机") == -1)
                    {
                        printerList.Add(curSel);
                    }
                }
                foreach (string sDefault in PrinterSettings.InstalledPrinters)
                {
                    if (printerList.IndexOf(sDefault) == -1)
                    {
                        printerList.Add(sDefault);
                    }
                }
            }
            catch (Exception ex)
            {
                // On an exception, the names gathered so far are still returned.
                Log.WriteLog(ex);
            }
            return printerList;
        }

        public void StartInvoiceTemplateManageView(string shipTemplateName)
        {
            OrdersPrintPresenter.StartInvoiceTemplateManageView(shipTemplateName);
        }

        public void GetBillProdect(IList<Bill_order> selectedOrders)
        {
            IList<Bill_orderProduct> productList = _billOfLoadingService.GetBillProdect(selectedOrders);
            View.BindView(productList);
        }

        public void PrintView(IList<jalrero.WeldeNo.DbEntity.Bill_orderProduct> productList, string printName)
        {
            _getGoodsPrintService.GetGoodsPrintedView(productList, printName, "提货单");
        }


        public void Print(IList<jalrero.WeldeNo.DbEntity.Bill_orderProduct> productList, string printName)
        {
            _getGoodsPrintService.GetGoodsPrinted(productList, printName, "提货单");
            foreach (Bill_orderProduct bill in productList)
            {
                // Each product row carries the ids of its orders as a comma-separated string. For
                // Ids "5,8", two orders with Id 5 and 8 are saved with IsBillOfLoadingPrinted set
                // to 1. Printing is requested before any flag is saved.
                string[] str = bill.Ids.Split(',');
                foreach (string s in str)
                {
                    Bill_order order = new Bill_order();
                    order.IsBillOfLoadingPrinted = 1;
                    order.Id = Convert.ToInt32(s);
                    _orderListService.SaveOrder(order);

                }
            }
        }

        #endregion

    }
}
