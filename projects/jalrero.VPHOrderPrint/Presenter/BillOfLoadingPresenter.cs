/*
 * Shows a bill-of-loading dialog for the selected orders, prints or previews its product list, and
 * then marks the underlying orders as printed. Start first loads the products through the loading
 * service and binds them to the view. It then attaches itself, reads the saved print settings and
 * shows the view modally. Print sends the list to the goods-print service and afterwards saves
 * each order id found in a product's comma-separated Ids as printed. Template management is
 * forwarded to an orders-print presenter that is resolved only on first use.
 */
using System;
using System.Collections.Generic;
using jalrero.VPHOrderPrint.IPresenter;
using jalrero.VPHOrderPrint.IService;
using System.Windows.Forms;
using jalrero.VPHOrderPrint.View;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.VPHOrderPrint.DbEntity;
using Renrafen.ToolBox.Common;
using System.Drawing.Printing;
using jalrero.VPHOrderPrint.DbEntity.ViewEntity;

namespace jalrero.VPHOrderPrint.Presenter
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
        /// <summary>
        /// Resolved through ObjectGetter on first read and reused after that.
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
        /// Unlike the other presenters, the getter does not attach the presenter; Start does that.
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
            // GetBillProdect reads View first, so the view is created and bound before it gets
            // this presenter and the print settings.
            GetBillProdect(selectedOrders);
            View.Presenter = this;
            _billPrintSet = _printSetService.GetPrintSet();
            this.View.InitialView(_billPrintSet);
            this.View.ShowDialog();
        }
        /// <summary>
        /// 获取打印机列表 
        /// </summary>
        /// <returns></returns>
        public IList<string> GetPrinters()
        {
            // Builds the list with the default printer first, followed by each installed printer
            // not already listed; IndexOf skips duplicates. On any exception the error is logged
            // and the printers gathered so far are returned, which may be none.
            List<string> lstPrinters = new List<string>();
            try
            {
                PrintDocument doc = new PrintDocument();
                string printerName = doc.PrinterSettings.PrinterName;
                // A default name that contains this text is not added; installed printers are
                // still listed.
                if (!string.IsNullOrEmpty(printerName) && printerName.IndexOf("未设置默认打印机") <= -1)
                {
                    lstPrinters.Add(printerName);
                }
                foreach (string item in PrinterSettings.InstalledPrinters)
                {
                    if (lstPrinters.IndexOf(item) <= -1)
                    {
                        lstPrinters.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog(ex);
            }
            return lstPrinters;
        }
        /// <summary>
        /// 打开提货单模板管理界面
        /// </summary>
        /// <param name="shipTemplateName"></param>
        public void StartInvoiceTemplateManageView(string shipTemplateName)
        {
            OrdersPrintPresenter.StartInvoiceTemplateManageView(shipTemplateName);
        }
        /// <summary>
        /// 获取提货单所需的数据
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
            // The print call runs before any flag is saved. Each id in a product's Ids is then
            // saved as a new Bill_order that carries only Id and IsBillOfLoadingPrinted = 1. For
            // example, Ids '12,15' saves orders 12 and 15.
            string[] ids;
            Bill_order newOrder;
            foreach (Bill_orderProduct item in productList)
            {
                ids = item.Ids.Split(',');
                foreach (string strId in ids)
                {
                    newOrder = new Bill_order();
                    newOrder.IsBillOfLoadingPrinted = 1;
                    // A non-numeric part makes Convert.ToInt32 throw, which ends the remaining
                    // saves.
                    newOrder.Id = Convert.ToInt32(strId);
                    _orderListService.SaveOrder(newOrder);
                }
            }
        }
    }
}
