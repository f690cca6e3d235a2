/*
 * Presents the pick-list dialog for selected orders. Start loads the product rows for those orders
 * and binds them, wires the view back to this presenter, loads the print settings and shows the
 * dialog modally. The view then calls GetPrinters to fill its printer list, and PrintView or Print
 * to preview or print through the goods-print service. Print also marks each underlying order as
 * having its pick list printed. Template management is delegated to the order-print presenter,
 * fetched from ObjectGetter on first use.
 */
using System;
using System.Collections.Generic;
using jalrero.DYDDOrderPrint.IPresenter;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.View;
using jalrero.DYDDOrderPrint.IService;
using System.Drawing.Printing;
using Renrafen.CommonUtil;
using CommonUtil = Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Windows.Forms;

namespace jalrero.DYDDOrderPrint.Presenter
{
    public class BillOfLoadingPresenter : IBillOfLoadingPresenter
    {
        private Bill_printSet _billPrintSet;

        private BillOfLoadingView _billOfLoadingView;
        /// <summary>
        /// Unlike the other views, this one is created without a presenter; Start sets it. The
        /// public setter lets callers swap in another view instance.
        /// </summary>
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
            set
            {
                _billOfLoadingView = value;
            }
        }

        #region 带入OrdersPrint的Presenter
        IOrdersPrintPresenter _ordersPrintPresenter;
        /// <summary>
        /// Resolved lazily from ObjectGetter, so the constructor needs no such dependency, and the
        /// lookup happens only when template management is opened.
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
        #endregion

        #region 构造函数
        private IBillOfLoadingService _billOfLoadingService;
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
        #endregion

        #region IPresenterBase接口

        public void Start(IList<Bill_order> selectedOrders)
        {
            // Rows are bound before Presenter is set and before the print settings are loaded, so
            // BindView runs while the view has no presenter reference.
            GetBillProdect(selectedOrders);


            this.View.Presenter = this;

            // Print settings are reread on every Start and kept in _billPrintSet.
            _billPrintSet = _printSetService.GetPrintSet();
            View.InitialView(_billPrintSet);

            View.ShowDialog();
        }
        #endregion

        #region IBillOfLoadingPresenter接口
        public IList<string> GetPrinters()
        {
            // The default printer comes first, then each installed printer not already in the
            // list, so no name appears twice. A default name containing the not-set marker text is
            // skipped. Any exception is logged, and whatever was collected so far is returned,
            // possibly an empty list.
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
            this.OrdersPrintPresenter.StartInvoiceTemplateManageView(shipTemplateName);
        }

        /// <summary>
        /// 获取选中订单货品信息
        /// </summary>
        /// <param name="selectedOrders"></param>
        public void GetBillProdect(IList<Bill_order> selectedOrders)
        {
            IList<Bill_orderProduct> productList = _billOfLoadingService.GetBillProdect(selectedOrders);
            View.BindView(productList);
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
            // Printing runs before the orders are flagged, so if it throws, the loop below is
            // never reached and no order is marked.
            _getGoodsPrintService.GetGoodsPrinted(productList, printName, "提货单");
            foreach (Bill_orderProduct order in productList)
            {
                // Ids holds the comma-separated ids of the orders behind this product row; for
                // example, "12,15" marks orders 12 and 15. Each save passes a fresh Bill_order
                // carrying only Id and the printed flag, and an order listed in two rows is saved
                // twice. A non-numeric id makes Convert.ToInt32 throw, which stops the remaining
                // saves.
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

        #endregion
    }
}
