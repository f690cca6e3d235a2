/*
 * Shows the bill-of-loading dialog for chosen orders: Start loads those orders' product lines into
 * the view, reads the print settings and opens the view modally. The dialog calls back here for
 * the printer list, preview and print. Printing hands the lines to the goods print service and
 * then marks every order behind each line as having its bill of loading printed. Template
 * management is forwarded to the orders print presenter, which is fetched on first use.
 */
using System;
using System.Collections.Generic;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IPresenter;
using jalrero.OrderSaleQuery.View;
using jalrero.OrderSaleQuery.IService;

namespace jalrero.OrderSaleQuery.Presenter
{
    public class BillOfLoadingPresenter : IBillOfLoadingPresenter
    {
        /// <summary>
        /// Print settings read in Start and passed to the view's InitialView.
        /// </summary>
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

        public jalrero.OrderSaleQuery.IPresenter.IOrdersPrintPresenter OrdersPrintPresenter
        {
            get
            {
                if (_ordersPrintPresenter == null)
                {
                    // Resolved from the object getter on first use and reused after that.
                    _ordersPrintPresenter = Renrafen.ToolBox.Common.ObjectGetter.GetPresenter<IOrdersPrintPresenter>();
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
            // The products are bound before the presenter is set and the settings are loaded; if
            // no view was assigned, the View getter creates one here.
            GetBillProdect(selectedOrders);
            View.Presenter = this;
            //获取打印设置
             _billPrintSet = _printSetService.GetPrintSet();
            View.InitialView(_billPrintSet);
            View.ShowDialog();
        }

        /// <summary>
        /// 获取打印机信息
        /// </summary>
        /// <returns></returns>
        public IList<string> GetPrinters()
        {
            IList<string> allDriveList = new List<string>();
            try
            {
                System.Drawing.Printing.PrintDocument pdoc = new System.Drawing.Printing.PrintDocument();

                string defaultPrinterName = pdoc.PrinterSettings.PrinterName;

                // The default printer goes first unless its name is empty or contains the not-set
                // marker text; IndexOf returning -1 means the marker is absent.
                if (!string.IsNullOrEmpty(defaultPrinterName) && defaultPrinterName.IndexOf("未设置默认打印机") <= -1)
                {
                    allDriveList.Add(defaultPrinterName);
                }
                foreach (string printer in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
                {
                    // Installed printers are appended unless already present, so with default B
                    // and installed A, B the result is B, A.
                    if (allDriveList.IndexOf(printer) <= -1)
                    {
                        allDriveList.Add(printer);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged, and the printers collected so far are still returned,
                // which may be none.
                Renrafen.CommonUtil.Log.WriteLog(ex);
            }

            return allDriveList;
        }

        /// <summary>
        /// 发货单模板管理
        /// </summary>
        /// <param name="shipTemplateName"></param>
        public void StartInvoiceTemplateManageView(string shipTemplateName)
        {
            OrdersPrintPresenter.StartInvoiceTemplateManageView(shipTemplateName);
        }

        /// <summary>
        /// 获取提货单列表
        /// </summary>
        /// <param name="selectedOrders"></param>
        public void GetBillProdect(IList<Bill_order> selectedOrders)
        {
            IList<Bill_orderProduct> productList = _billOfLoadingService.GetBillProdect(selectedOrders);
            View.BindView(productList);
        }

        /// <summary>
        /// 预览
        /// </summary>
        /// <param name="productList"></param>
        /// <param name="printName"></param>
        public void PrintView(IList<Bill_orderProduct> productList, string printName)
        {
            _getGoodsPrintService.GetGoodsPrintedView(productList, printName, "提货单");
        }

        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="productList"></param>
        /// <param name="printName"></param>
        public void Print(IList<Bill_orderProduct> productList, string printName)
        {
            _getGoodsPrintService.GetGoodsPrinted(productList, printName, "提货单");
            foreach (var item in productList)
            {
                // Ids holds the comma-separated ids of the orders behind this line, so "12,15"
                // marks orders 12 and 15. A blank or non-numeric part makes Convert.ToInt32 throw
                // after printing has already happened.
                var ids = item.Ids.Split(',');

                foreach (var id in ids)
                {
                    // Each fresh Bill_order carries only the id and the printed flag of 1 into
                    // SaveOrder, and an id listed on several lines is saved once per line.
                    var order = new Bill_order();

                    order.IsBillOfLoadingPrinted=1;
                    order.Id = Convert.ToInt32(id);
                     _orderListService.SaveOrder(order);
                }
            }
        }
    }
}
