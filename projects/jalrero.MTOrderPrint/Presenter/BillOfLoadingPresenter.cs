/*
 * Drives the bill-of-loading dialog. Start loads the products of the selected orders into the
 * view, reads the print settings, initialises the view with them and shows it modally. While the
 * dialog is open, the view calls back through its Presenter to list printers, to preview or print
 * the product list through the goods print service under the fixed title "提货单", or to open the
 * invoice template manager through a lazily resolved orders-print presenter. Print also marks
 * every order id listed on each printed product as having its bill of loading printed.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using jalrero.MTOrderPrint.IService;
using jalrero.MTOrderPrint.IPresenter;
using jalrero.MTOrderPrint.View;
using jalrero.MTOrderPrint.DbEntity;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using System.Drawing.Printing;


namespace jalrero.MTOrderPrint.Presenter
{
    /// <summary>
    /// 提货单视图对应的控制器
    /// </summary>
    public class BillOfLoadingPresenter : IBillOfLoadingPresenter
    {
        /// <summary>
        /// Only stores the injected services, without checking them for null.
        /// </summary>
        public BillOfLoadingPresenter(IBillOfLoadingService billOfLoadingService, IPrintSetService printSetService
            , IGetGoodsPrintService getGoodsPrintService, IOrderListService orderListService)
        {
            this._billOfLoadingService = billOfLoadingService;
            _printSetService = printSetService;
            _getGoodsPrintService = getGoodsPrintService;
            this._orderListService = orderListService;
        }

        /// <summary>
        /// Filled by Start from the print set service and passed to InitialView.
        /// </summary>
        private Bill_printSet _billPrintSet;
        private BillOfLoadingView _billOfLoadingView;
        private IOrdersPrintPresenter _ordersPrintPresenter;
        
        private IBillOfLoadingService _billOfLoadingService;
        private readonly IPrintSetService _printSetService;
        private readonly IGetGoodsPrintService _getGoodsPrintService;
        private readonly IOrderListService _orderListService;

        /// <summary>
        /// Resolved through ObjectGetter on first access and cached, so every later call reuses the
        /// same presenter instance.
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
        /// The getter creates the view on first access. A view assigned through the setter replaces
        /// it for all later calls.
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
            set { _billOfLoadingView = value; }
        }


        public void Start(IList<Bill_order> selectedOrders)
        {
            // Runs first, and it touches View, so the view is created and bound to the products
            // before Presenter is set and before InitialView runs.
            this.GetBillProdect(selectedOrders);
            this.View.Presenter = this;
            _billPrintSet = this._printSetService.GetPrintSet();
            this.View.InitialView(_billPrintSet);
            // Blocks until the dialog closes, so Start returns only after the user is done.
            this.View.ShowDialog();
        }

        /// <summary>
        /// 获取当前连接的打印机
        /// </summary>
        /// <returns></returns>
        public IList<string> GetPrinters()
        {
            List<string> printers = new List<string>();
            try
            {
                // A new PrintDocument's PrinterSettings names the system default printer, which is
                // added first.
                PrintDocument doc = new PrintDocument();
                string defaultPrinterName = doc.PrinterSettings.PrinterName;
                // IndexOf returning -1 means the text is absent. A name containing "未设置默认打印机" is
                // therefore skipped rather than listed as a printer.
                if (!string.IsNullOrEmpty(defaultPrinterName) && defaultPrinterName.IndexOf("未设置默认打印机")<= -1)
                {
                    printers.Add(defaultPrinterName);
                }
                // Installed printers follow the default, and names already in the list are
                // skipped. For example, default "B" with installed A, B, C gives [B, A, C].
                foreach (string var in PrinterSettings.InstalledPrinters)
                {
                    if (printers.IndexOf(var) <= -1)//不添加重复的打印机
                    {
                        printers.Add(var);
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure is logged and the printers gathered so far are returned, which may
                // be an empty list.
                Log.WriteLog(e);
            }
            return printers;
        }

        /// <summary>
        /// 开启发货单模板管理器
        /// </summary>
        public void StartInvoiceTemplateManageView(string shipTemplateName)
        {
            this.OrdersPrintPresenter.StartInvoiceTemplateManageView(shipTemplateName);
        }

        /// <summary>
        /// 根据选择订单获取此订单中包含的商品
        /// </summary>
        /// <param name="selectedOrders"></param>
        public void GetBillProdect(IList<Bill_order> selectedOrders)
        {
            IList<Bill_orderProduct> list= _billOfLoadingService.GetBillProdect(selectedOrders);
            this.View.BindView(list);
        }

        /// <summary>
        /// 打印预览
        /// </summary>
        /// <param name="productList"></param>
        public void PrintView(IList<Bill_orderProduct> productList, string printName)
        {
            // Only previews the list. Unlike Print, it changes no order status.
            this._getGoodsPrintService.GetGoodsPrintedView(productList,printName, "提货单");
        }

        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="productList"></param>
        public void Print(IList<Bill_orderProduct> productList,string printName)
        {
            // Printing comes before the status updates, so if GetGoodsPrinted throws, no order is
            // marked as printed.
            this._getGoodsPrintService.GetGoodsPrinted(productList,printName,"提货单");
            //更改订单打印提货单打印状态，已打印
            foreach (var var in productList)
            {
                // Ids holds comma-separated order ids. For example, "12,15" produces two saves,
                // with Id 12 and Id 15. Convert.ToInt32 throws on a non-numeric piece, including
                // the empty piece left by a trailing comma.
                string[] orderIds = var.Ids.Split(new char[] { ',' });
                foreach (string id in orderIds)
                {
                    // Each new entity carries only Id and IsBillOfLoadingPrinted = 1. An order
                    // listed on several products is saved once per product.
                    Bill_order billOrder = new Bill_order();
                    billOrder.IsBillOfLoadingPrinted = 1;
                    billOrder.Id = Convert.ToInt32(id);
                    this._orderListService.SaveOrder(billOrder);
                }
            }
        }
    }
}
