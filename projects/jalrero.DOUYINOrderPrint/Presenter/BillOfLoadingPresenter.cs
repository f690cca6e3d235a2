// BillOfLoadingPresenter: this tool's copy of the Douyin factory tool's (part 205), with the members BillOfLoadingView calls; the 提货单 template manager is the order module's, which this tool's OrderListPresenter opens (its OrdersPrintPresenter has no StartInvoiceTemplateManageView) (no part of this tool holds it).
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IPresenter;
using jalrero.DOUYINOrderPrint.IService;
using jalrero.DOUYINOrderPrint.View;
using Renrafen.ToolBox.Common;
using CommonUtil = Renrafen.CommonUtil;

namespace jalrero.DOUYINOrderPrint.Presenter
{
    /// <summary>
    /// Presenter for printing pick lists (提货单). Printing marks every order behind each product line
    /// as printed.
    /// </summary>
    public class BillOfLoadingPresenter : IBillOfLoadingPresenter
    {
        private BillOfLoadingView _billOfLoadingView;
        public BillOfLoadingView View
        {
            get
            {
                if (null == _billOfLoadingView)
                {
                    _billOfLoadingView = new BillOfLoadingView();
                }
                return _billOfLoadingView;
            }
        }

        private readonly IBillOfLoadingService _billOfLoadingService;
        readonly IPrintSetService _printSetService;
        readonly IGetGoodsPrintService _getGoodsPrintService;
        readonly IOrderListService _orderListService;
        public BillOfLoadingPresenter(IBillOfLoadingService billOfLoadingService, IPrintSetService printSetService, IGetGoodsPrintService getGoodsPrintService, IOrderListService orderListService)
        {
            _billOfLoadingService = billOfLoadingService;
            _printSetService = printSetService;
            _getGoodsPrintService = getGoodsPrintService;
            _orderListService = orderListService;
        }

        public void Start(IList<Bill_order> selectedOrders)
        {
            // Products are bound before Presenter is set and the print settings are loaded, and
            // ShowDialog blocks until the user closes the pick-list view.
            View.BindView(_billOfLoadingService.GetBillProdect(selectedOrders));
            this.View.Presenter = this;
            View.InitialView(_printSetService.GetPrintSet());
            View.ShowDialog();
        }

        /// <summary>
        /// The default printer comes first, then the other installed printers, without duplicates.
        /// Any failure is logged and the list gathered up to that point is returned.
        /// </summary>
        public IList<string> GetPrinters()
        {
            List<string> list = new List<string>();
            try
            {
                PrintDocument pd = new PrintDocument();
                string defaultPrinterName = pd.PrinterSettings.PrinterName;
                if (!string.IsNullOrEmpty(defaultPrinterName) && defaultPrinterName.IndexOf("未设置默认打印机") <= -1)
                {
                    list.Add(defaultPrinterName);
                }
                foreach (string name in PrinterSettings.InstalledPrinters)
                {
                    if (list.IndexOf(name) <= -1)
                    {
                        list.Add(name);
                    }
                }
            }
            catch (Exception ex)
            {
                CommonUtil.Log.WriteLog(ex);
            }
            return list;
        }

        public void StartInvoiceTemplateManageView(string shipTemplateName)
        {
            ObjectGetter.GetPresenter<IInvoiceTemplateManagePresenter>().Start();
        }

        /// <summary>
        /// 提货单打印预览
        /// </summary>
        public void PrintView(IList<Bill_orderProduct> productList, string printName)
        {
            _getGoodsPrintService.GetGoodsPrintedView(productList, printName, "提货单");
        }

        /// <summary>
        /// 打印
        /// </summary>
        public void Print(IList<Bill_orderProduct> productList, string printName)
        {
            _getGoodsPrintService.GetGoodsPrinted(productList, printName, "提货单");
            // Each product line carries the ids of its orders in Ids as a comma-separated list.
            // For example, "3,8" updates orders 3 and 8. The printed flag is set only after the
            // print call returns.
            foreach (Bill_orderProduct order in productList)
            {
                string[] ids = order.Ids.Split(',');
                foreach (string id in ids)
                {
                    Bill_order treatedOrder = new Bill_order();
                    treatedOrder.IsBillOfLoadingPrinted = 1;
                    treatedOrder.Id = Convert.ToInt32(id);
                    _orderListService.SaveOrder(treatedOrder);
                }
            }
        }
    }
}
