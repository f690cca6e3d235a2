/*
 * Shows a pick-list dialog for the chosen orders, previews or prints it, and marks the covered
 * orders as printed. Start loads the product lines for the orders into the view, links the view to
 * this presenter, reads the print settings and shows the dialog modally. GetPrinters supplies the
 * printer choices, with the default printer first. Print sends the lines to the goods-print
 * service, then saves a printed flag for each order id listed in each line's comma-separated Ids.
 * Template management is forwarded to an orders-print presenter that is obtained on first use.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Printing;

using jalrero.AmazonOrderPrint.Common;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IPresenter;
using jalrero.AmazonOrderPrint.IService;
using jalrero.AmazonOrderPrint.View;

using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;


namespace jalrero.AmazonOrderPrint.Presenter
{
    public class BillOfLoadingPresenter : IBillOfLoadingPresenter
    {
        /// <summary>
        /// Filled by Start from the print-set service and used only to initialise the view.
        /// </summary>
        private Bill_printSet _billPrintSet;
        private BillOfLoadingView _billOfLoadingView;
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
        /// Resolved only on first use, so the orders-print presenter is not created unless template
        /// management is opened.
        /// </summary>
        public IOrdersPrintPresenter OrdersPrintPresenter
        {
            get
            {
                if (_ordersPrintPresenter == null)
                {
                    _ordersPrintPresenter = ObjectGetter.GetPresenter<IOrdersPrintPresenter>();
                }
                return _ordersPrintPresenter;
            }
        }

        /// <summary>
        /// The getter does not link the view to this presenter; Start does, which also covers a
        /// view supplied through the setter.
        /// </summary>
        public BillOfLoadingView View
        {
            get
            { 
                if (_billOfLoadingView == null)
                { 
                    _billOfLoadingView = new BillOfLoadingView();
                }
                return _billOfLoadingView;
            }
            set
            {
                _billOfLoadingView = value;
            }
        }

        public void Start(IList<Bill_order> selectedOrders)
        {
            //获取要打印的商品
            GetBillProdect(selectedOrders);
            // The link is made after the products are bound but before the view is initialised and
            // shown.
            View.Presenter = this;
            _billPrintSet = _printSetService.GetPrintSet();
            View.InitialView(_billPrintSet);
            View.ShowDialog();
        }

        /// <summary>
        /// 获取当前所有可用打印机列表
        /// </summary>
        /// <returns></returns>
        public IList<string> GetPrinters()
        {
            // The default printer comes first if it has a usable name, then each installed printer
            // not already listed. For example, default "A" with installed "A" and "B" gives ["A",
            // "B"].
            List<string> list = new List<string>();
            try
            {
                PrintDocument print = new PrintDocument();
                string printName = print.PrinterSettings.PrinterName;
                // IndexOf returning -1 means the default name lacks the "no default printer set"
                // text; such a name is skipped.
                if (!string.IsNullOrEmpty(printName) && printName.IndexOf("未设置默认打印机") <= -1)
                {
                    list.Add(printName);
                }
                foreach (string sPrint in System.Drawing.Printing.PrinterSettings.InstalledPrinters)//获取所有打印机名称
                {
                    // The duplicate check keeps the default printer from appearing twice.
                    if (list.IndexOf(sPrint) <= -1)
                    {
                        list.Add(sPrint);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged, and the names gathered so far are returned, possibly
                // none.
                Log.WriteLog(ex);
            }

            return list;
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

        public void PrintView(IList<Bill_orderProduct> productList, string PrintName)
        {
            // Preview and print pass the same document label, so both render the same pick list.
            _getGoodsPrintService.GetGoodsPrintedView(productList, PrintName, "提货单");
        }

        public void Print(IList<Bill_orderProduct> productList, string PrintName)
        {
            _getGoodsPrintService.GetGoodsPrinted(productList, PrintName, "提货单");
            // Each product line carries the ids of its source orders as a comma-separated string,
            // e.g. "12,15" saves two orders.
            foreach (Bill_orderProduct orderProduct in productList)
            {
                string[] ids = orderProduct.Ids.Split(',');
                foreach (var i in ids)
                {
                    // Only Id and the printed flag are set on the order passed to SaveOrder.
                    Bill_order order = new Bill_order();
                    order.IsBillOfLoadingPrinted = 1;
                    // Convert.ToInt32 throws on a non-numeric part, such as the single empty part
                    // that an empty Ids string splits into; this comes after the print has been
                    // sent.
                    order.Id = Convert.ToInt32(i);
                    _orderListService.SaveOrder(order);
                }
            }
        }
    }
}
