/*
 * Shows a modal pick-list (提货单) dialog for selected orders, previews or prints it, and flags the
 * orders behind it as printed. Start first loads the products for the selected orders into the
 * view, then links the view to this presenter, loads the saved print settings and opens the
 * dialog. Previewing and printing both go through the goods-print service. After a real print,
 * each order id packed into a product row's Ids string is saved with its printed flag set.
 * Template management is passed on to the orders-print presenter, which is resolved only when
 * first needed.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using jalrero.TalvoVia.DbEntity;
using jalrero.TalvoVia.IPresenter;
using jalrero.TalvoVia.IService;
using jalrero.TalvoVia.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.TalvoVia.Presenter
{
    public class BillOfLoadingPresenter : IBillOfLoadingPresenter
    {
        private Bill_printSet _billPrintSet;
        private BillOfLoadingView _billOfLoadingView;
        private IOrdersPrintPresenter _ordersPrintPresenter;

        #region 构造函数

        public BillOfLoadingPresenter(
            IBillOfLoadingService billOfLoadingService,
            IPrintSetService printSetService, 
            IGetGoodsPrintService getGoodsPrintService, 
            IOrderListService orderListService)
        {
            _billOfLoadingService = billOfLoadingService;
            _printSetService = printSetService;
            _getGoodsPrintService = getGoodsPrintService;
            _orderListService = orderListService;
        }

        #endregion

        #region 成员变量

        private IBillOfLoadingService _billOfLoadingService;
        private readonly IPrintSetService _printSetService;
        private readonly IGetGoodsPrintService _getGoodsPrintService;
        private readonly IOrderListService _orderListService;

        #endregion

        public IOrdersPrintPresenter OrdersPrintPresenter
        {
            get
            {
                if(_ordersPrintPresenter == null)
                {
                    // Resolved from the container on first use and reused afterwards; only
                    // StartInvoiceTemplateManageView uses it.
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
                    // The presenter is not assigned here. Start sets it after binding, so a view
                    // obtained through this getter before Start has no presenter.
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
            // Binding first makes the View getter create the dialog, which the following lines
            // then configure.
            GetBillProdect(selectedOrders);

            View.Presenter = this;
            _billPrintSet = _printSetService.GetPrintSet();
            View.InitialView(_billPrintSet);
            View.ShowDialog();
        }

        public IList<string> GetPrinters()
        {
            IList<string> list = new List<string>();
            try
            {
                var printDocument = new PrintDocument();
                // Name of the system default printer, read from a new PrintDocument.
                string strDefault = printDocument.PrinterSettings.PrinterName;//默认打印机

                // The default printer goes first when its name is non-empty and does not contain
                // the no-default-printer text. For example, default "A" with installed "A" and "B"
                // yields ["A", "B"].
                if (!string.IsNullOrEmpty(strDefault) && strDefault.IndexOf("未设置默认打印机") <= -1)
                {
                    list.Add(strDefault);
                }

                foreach (string strPrinter in PrinterSettings.InstalledPrinters)
                {
                    if (list.IndexOf(strPrinter) <= -1)//重复的不加入到打印机列表下拉菜单
                    {
                        list.Add(strPrinter);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure is only logged, so the caller gets whatever printers were collected
                // before it, possibly an empty list.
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
            var ls = _billOfLoadingService.GetBillProdect(selectedOrders); 
            View.BindView(ls);
        }

        public void PrintView(IList<Bill_orderProduct> productList,string printName)
        {
            // Preview only; unlike Print, it does not save the orders' printed flag.
            _getGoodsPrintService.GetGoodsPrintedView(productList, printName, "提货单");
        }

        public void Print(IList<Bill_orderProduct> productList, string printName)
        {
            _getGoodsPrintService.GetGoodsPrinted(productList, printName, "提货单");
            foreach(var v in productList)
            {
                // Ids holds the comma-separated order ids behind this product row. For example,
                // "12,15" leads to two saves, with Id 12 and Id 15.
                string[] ids = v.Ids.Split(',');
                foreach (string id in ids)
                {
                    // Each saved entity carries only Id and IsBillOfLoadingPrinted = 1; its other
                    // fields keep their defaults.
                    Bill_order b = new Bill_order();
                    b.IsBillOfLoadingPrinted = 1;
                    b.Id = Convert.ToInt32(id);
                    _orderListService.SaveOrder(b);
                }
            }
        }


    }
}
