/*
 * Runs the bill-of-lading dialog for a set of orders. Start loads the combined product rows for
 * those orders into the view, then reads the print settings and shows the dialog modally. The view
 * calls back to list printers, preview or print the product list, and open the invoice template
 * manager through the order-print presenter. After printing, every order id carried in the product
 * rows is saved with its bill-of-lading printed flag set.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IPresenter;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.OrderPrint.Presenter
{
    public class BillOfLoadingPresenter : IBillOfLoadingPresenter
    {
        /// <summary>
        /// 打印设置
        /// </summary>
        private Bill_printSet _billPrintSet;

        private BillOfLoadingView _billOfLoadingView;
        /// <summary>
        /// 订单Presenter
        /// </summary>
        private IOrdersPrintPresenter _ordersPrintPresenter;

        private IBillOfLoadingService _billOfLoadingService;

        private readonly IPrintSetService _printSetService;

        private readonly IGetGoodsPrintService _getGoodsPrintService;

        private readonly IOrderListService _orderListService;

        public BillOfLoadingPresenter(IBillOfLoadingService billOfLoadingService, IPrintSetService printSetService,
                                      IGetGoodsPrintService getGoodsPrintService, IOrderListService orderListService)
        {
            _billOfLoadingService = billOfLoadingService;
            _printSetService = printSetService;
            _getGoodsPrintService = getGoodsPrintService;
            _orderListService = orderListService;
        }

        /// <summary>
        /// 订单界面
        /// </summary>
        public IOrdersPrintPresenter OrdersPrintPresenter
        {
            // Resolved through ObjectGetter on first use, then cached.
            get
            {
                if (_ordersPrintPresenter == null)
                {
                    _ordersPrintPresenter = ObjectGetter.GetPresenter<IOrdersPrintPresenter>();
                }
                return _ordersPrintPresenter;
            }
        }
        public BillOfLoadingView View
        {
            // Created on first access without a presenter; Start attaches this presenter.
            get
            {
                if (_billOfLoadingView == null)
                {
                    _billOfLoadingView = new BillOfLoadingView();
                }
                return _billOfLoadingView;
            }
            set { _billOfLoadingView = value; }
        }
        /// <summary>
        /// 打开view
        /// </summary>
        public void Start(IList<Bill_order> selectedOrders)
        {
            // This first View access creates the view, so the product list is bound before the
            // presenter is attached and before the settings are loaded.
            GetBillProdect(selectedOrders);//获取订单
            View.Presenter = this;
            _billPrintSet = _printSetService.GetPrintSet();
            View.InitialView(_billPrintSet);
            View.ShowDialog();
        }
        /// <summary>
        /// 获取可用打印机
        /// </summary>
        public IList<string> GetPrinters()
        {
            // Puts the default printer first, then adds each installed printer not already
            // present. Example: default A with installed A and B gives [A, B]. A default name
            // containing the "未设置默认打印机" text is left out. Any exception is logged and the list
            // built so far is returned.
            List<string> printerList = new List<string>();
            try
            {
                PrintDocument pp = new PrintDocument();
                string printer = pp.PrinterSettings.PrinterName;
                if (!string.IsNullOrEmpty(printer))
                {
                    if (printer.IndexOf("未设置默认打印机") <= -1)
                    {
                        printerList.Add(printer);
                    }
                }
                foreach (string p in PrinterSettings.InstalledPrinters)
                {
                    if (printerList.IndexOf(p) <= -1)
                    {
                        printerList.Add(p);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
            return printerList;
        }
        /// <summary>
        /// 跳转到发票模版设置界面
        /// </summary>
        /// <param name="shipTemplateName">物流模版名称</param>
        public void StartInvoiceTemplateManageView(string shipTemplateName)
        {
            OrdersPrintPresenter.StartInvoiceTemplateManageView(shipTemplateName);
        }
        public void GetBillProdect(IList<Bill_order> selectedOrders)
        {
            IList<Bill_orderProduct> productList = _billOfLoadingService.GetBillProdect(selectedOrders);
            View.BindView(productList);
        }

        public void PrintView(IList<Bill_orderProduct> productList, string printName)
        {
            // Preview and print both pass the same "提货单" document name to the goods-print service.
            _getGoodsPrintService.GetGoodsPrintedView(productList, printName, "提货单");
        }
        public void Print(IList<Bill_orderProduct> productList, string printName)
        {
            // Printing happens before the flags are saved, so an error in the loop below leaves
            // the orders printed but not all of them marked.
            _getGoodsPrintService.GetGoodsPrinted(productList, printName, "提货单");
            foreach (Bill_orderProduct Products in productList)
            {
                // Each product row carries the ids of its orders as one comma-separated string; an
                // empty or non-numeric entry makes Convert.ToInt32 throw.
                string[] ids = Products.Ids.Split(',');
                foreach (string id in ids)
                {
                    // A new entity with only the id and the printed flag set is saved for each
                    // order.
                    Bill_order billOrder = new Bill_order();
                    billOrder.IsBillOfLoadingPrinted = 1;
                    billOrder.Id = Convert.ToInt32(id);
                    _orderListService.SaveOrder(billOrder);
                }
            }
        }
    }
}
