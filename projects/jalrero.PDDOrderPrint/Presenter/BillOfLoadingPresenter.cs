/*
 * Prepares and prints a pick list of products for selected orders, then marks those orders as
 * printed. Start loads the products through a progress helper and binds them, then links the view,
 * reads the saved print settings and shows the dialog modally. Printing and previewing go to the
 * goods-print service under a fixed title. Template management goes to an orders-print presenter
 * that is resolved on first use. After a real print, each product's comma-separated order ids are
 * saved back with the printed flag set.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.IService;
using jalrero.PDDOrderPrint.View;

namespace jalrero.PDDOrderPrint.Presenter
{
    public class BillOfLoadingPresenter : IBillOfLoadingPresenter
    {
        /// <summary>
        /// 用于初始化界面
        /// </summary>
        private Bill_printSet _billPrintSet;

        /// <summary>
        /// 提货单页面
        /// </summary>
        private BillOfLoadingView billOfLoadingView;

        /// <summary>
        /// 打印页面
        /// </summary>
        private IOrdersPrintPresenter ordersPrintPresenter;

        /// <summary>
        /// 提货单服务
        /// </summary>
        private readonly IBillOfLoadingService _billOfLoadingService;

        /// <summary>
        /// 打印设置服务
        /// </summary>
        private readonly IPrintSetService _printSetService;

        /// <summary>
        /// 提货单打印
        /// </summary>
        private readonly IGetGoodsPrintService _getGoodsPrintService;

        /// <summary>
        /// 订单列表服务
        /// </summary>
        private readonly IOrderListService _orderListService;

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="billOfLoadingService">提货单服务</param>
        /// <param name="printSetService">打印设置服务</param>
        /// <param name="getGoodsPrintService">提货单打印</param>
        /// <param name="orderListService">订单列表服务</param>
        public BillOfLoadingPresenter(IBillOfLoadingService billOfLoadingService, IPrintSetService printSetService, IGetGoodsPrintService getGoodsPrintService, IOrderListService orderListService)
        {
            _billOfLoadingService = billOfLoadingService;
            _printSetService = printSetService;
            _getGoodsPrintService = getGoodsPrintService;
            _orderListService = orderListService;
        }

        /// <summary>
        /// 打印页面
        /// </summary>
        public IOrdersPrintPresenter OrdersPrintPresenter
        {
            get
            {
                if (ordersPrintPresenter == null)
                {
                    // The orders-print presenter is resolved only when template management is
                    // first opened.
                    ordersPrintPresenter = ObjectGetter.GetPresenter<IOrdersPrintPresenter>();
                }
                return ordersPrintPresenter;
            }
        }

        /// <summary>
        /// 提货单页面
        /// </summary>
        public BillOfLoadingView View
        {
            get
            {
                if (billOfLoadingView == null)
                {
                    billOfLoadingView = new BillOfLoadingView();
                }
                return billOfLoadingView;
            }
            set
            {
                billOfLoadingView = value;
            }
        }

        /// <summary>
        /// 开始
        /// </summary>
        /// <param name="selectedOrders">选中的订单</param>
        public void Start(IList<Bill_order> selectedOrders)
        {
            // The products are bound before View.Presenter is set and before the settings are
            // loaded. Binding therefore happens while the view has no presenter link.
            GetBillProdect(selectedOrders);
            View.Presenter = this;
            // The settings are kept in _billPrintSet and used to initialise the view before the
            // modal show.
            _billPrintSet = _printSetService.GetPrintSet();
            View.InitialView(_billPrintSet);
            View.ShowDialog();
        }

        /// <summary>
        /// 获取打印机列表
        /// </summary>
        /// <returns>打印机列表</returns>
        public IList<string> GetPrinters()
        {
            IList<string> printerNameList = new List<string>();
            try
            {
                // A new PrintDocument reports the system default printer in
                // PrinterSettings.PrinterName.
                var defPrinter = new PrintDocument();
                var defPrinterName = defPrinter.PrinterSettings.PrinterName;
                // The default printer goes first unless its name is empty or holds the
                // no-default-printer text; IndexOf <= -1 means that text was not found.
                if (!string.IsNullOrEmpty(defPrinterName) && defPrinterName.IndexOf("未设置默认打印机") <= -1)
                {
                    printerNameList.Add(defPrinterName);
                }
                foreach (string localPrinter in PrinterSettings.InstalledPrinters)
                {
                    // This skips the default already added, so it is not listed twice. For
                    // example, default B with installed printers A, B and C gives B, A, C.
                    if (printerNameList.IndexOf(localPrinter) <= -1)
                    {
                        printerNameList.Add(localPrinter);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged, and the names collected so far are returned, which may be
                // an empty list.
                Log.WriteLog(ex);
            }
            return printerNameList;
        }

        /// <summary>
        /// 启动打印管理
        /// </summary>
        /// <param name="shipTemplateName">物流模板名字</param>
        public void StartInvoiceTemplateManageView(String shipTemplateName)
        {
            OrdersPrintPresenter.StartInvoiceTemplateManageView(shipTemplateName);
        }

        /// <summary>
        /// 获取提货单订单
        /// </summary>
        /// <param name="selectedOrders">选中的订单列表</param>
        public void GetBillProdect(IList<Bill_order> selectedOrders)
        {
            // The as-cast gives null if the helper returns anything else, and that null is what
            // gets bound.
            IList<Bill_orderProduct> orderProductList = ExcuteUseProgessBar.Excute("查询商品信息", GetBillProdectLoading, selectedOrders) as IList<Bill_orderProduct>;
            View.BindView(orderProductList);
        }

        private object GetBillProdectLoading(params object[] obj)
        {
            // The order list is the single positional argument passed to Excute above.
            IList<Bill_order> selectedOrders = obj[0] as IList<Bill_order>;

            return _billOfLoadingService.GetBillProdect(selectedOrders);
        }

        /// <summary>
        /// 打印预览
        /// </summary>
        /// <param name="productList">商品列表</param>
        /// <param name="printName">打印机名</param>
        public void PrintView(IList<Bill_orderProduct> productList, String printName)
        {
            // Preview and print both use the same fixed title and the printer name chosen in the
            // dialog.
            _getGoodsPrintService.GetGoodsPrintedView(productList, printName, "提货单");
        }

        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="productList">商品列表</param>
        /// <param name="printName">打印机名</param>
        public void Print(IList<Bill_orderProduct> productList, String printName)
        {
            _getGoodsPrintService.GetGoodsPrinted(productList, printName, "提货单");
            foreach (var bp in productList)
            {
                // Ids holds a product's order ids joined by commas; for example, "12,15" marks
                // orders 12 and 15. Convert.ToInt32 throws on an empty or non-numeric piece, which
                // stops the marking part-way after printing has already run.
                string[] billids = bp.Ids.Split(',');
                foreach (var b in billids)
                {
                    // Only Id and IsBillOfLoadingPrinted are set on the entity handed to
                    // SaveOrder. An order listed under several products is saved once per listing.
                    Bill_order bill = new Bill_order
                    {
                        IsBillOfLoadingPrinted = 1
                    };
                    bill.Id = Convert.ToInt32(b);
                    _orderListService.SaveOrder(bill);
                }
            }
        }
    }
}
