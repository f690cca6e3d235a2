/*
 * Shows the pick-list dialog and prints the product groups it lists. Start gets the products for
 * the selected orders from the service, binds them to the view, loads the saved print settings and
 * opens the dialog modally. Print gets a print sequence number, then marks every order behind each
 * printed group as pick-list printed. The waybill print presenter is resolved lazily and only
 * serves the template manager. GetPrinters builds the printer list for the view's picker.
 */
using System;
using System.Collections.Generic;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.IView;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.View;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.Common;
using jalrero.Tool;
using Renrafen.ToolBox.Tool;
using System.Drawing.Printing;

namespace jalrero.OrderSaleCount.Presenter
{
    public class BillOfLoadingPresenter :IBillOfLoadingPresenter, IPresenterBase
    {
        private Bill_printSet _billPrintSet;//打印设置

        private BillOfLoadingView _billOfLoadingView;//拣货单view
        //打印presenter

        private IOrdersPrintPresenter _ordersPrintPresenter;
        
        #region 
        //订单iservice
        private IBillOfLoadingService _billOfLoadingService;
        //打印设置service
        private readonly IPrintSetService _printSetService;
        //发货单打印序号service
        private readonly IGetGoodsPrintService _getGoodsPrintService;
        //发货订单查询，修改服务接口
        private readonly IOrderListService _orderListService;
        
        /// <summary>
        /// All four services arrive through the constructor; the print-set, sequence and order
        /// services cannot be replaced afterwards.
        /// </summary>
        public BillOfLoadingPresenter(IBillOfLoadingService billOfLoadingService, IPrintSetService printSetService, IGetGoodsPrintService getGoodsPrintService, IOrderListService orderListService)
	    {
            _billOfLoadingService = billOfLoadingService;
            _printSetService = printSetService;
            _getGoodsPrintService = getGoodsPrintService;
            _orderListService = orderListService;
	    }
        #endregion

        #region 属性
        /// <summary>
        /// 打印电子面单的Presenter 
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
        //拣货单页面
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
        #endregion

        #region IBillOfLoadingPresenter 成员

        #region 打印拣货单(获取货主编码)
        /// <summary>
        /// 打印拣货单(获取货主编码)
        /// </summary>
        public void Start(IList<Bill_order> selectedOrders)
        {
            // Products are bound first, which also creates the view, before the view gets its
            // presenter and settings.
            GetBillProdect(selectedOrders);
            View.Presenter = this;
            // The settings are kept in _billPrintSet and also passed to the view, which uses them
            // to select a default printer.
            _billPrintSet = _printSetService.GetPrintSet();//获取打印设置

            //赋默认打印机
            View.InitialView(_billPrintSet);
            View.ShowDialog();
        }
        #endregion

        #region 使用电子面单时，获取打印机列表
        //获取打印机列表
        public IList<string> GetPrinters()
        {
            List<string> printerList = new List<string>();
            try
            {
                PrintDocument print = new PrintDocument();
                string defaultPrinter = print.PrinterSettings.PrinterName;
                // A name containing the "未设置默认打印机" text is skipped, so that text never appears as
                // a printer choice.
                if (!string.IsNullOrEmpty(defaultPrinter) && defaultPrinter.IndexOf("未设置默认打印机") <= -1)
                {
                    printerList.Add(defaultPrinter);
                }
                // Installed printers are appended after the default and names already in the list
                // are skipped; with default P2 and installed P1, P2 the result is P2, P1.
                foreach (string printer in PrinterSettings.InstalledPrinters)
                {
                    if (printerList.IndexOf(printer) <=-1)
                    {
                        printerList.Add(printer);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // On any exception the error is logged and the printers collected so far are
                // returned, possibly an empty list.
                Log.WriteLog(ex);
            }    
            return printerList;
        }
        #endregion

        #region 打D电子面单

        public void StartInvoiceTemplateManageView(string shipTemplateName)
        {
            OrdersPrintPresenter.StartInvoiceTemplateManageView(shipTemplateName);
        }
        #endregion

        /// <summary>
        /// 获取商品组合
        /// </summary>
        /// <param name="selectedOrders">选中的订单</param>
        public void GetBillProdect(IList<Bill_order> selectedOrders)
        {
            IList<Bill_orderProduct> billOrderProductions = _billOfLoadingService.GetBillProdect(selectedOrders);
            View.BindView(billOrderProductions);
        }
        public void PrintView(IList<Bill_orderProduct> productList, string printName)
        {
            // Calls the preview variant of the same service with the same "提货单" label; unlike
            // Print, it changes no order state.
            _getGoodsPrintService.GetGoodsPrintedView(productList, printName, "提货单");
        }
        /// <summary>
        /// 打印拣货页面
        /// </summary>
        /// <param name="productList">商品组合</param>
        /// <param name="printName">打印机名称</param>
        public void Print(IList<Bill_orderProduct> productList, string printName)
        {
            //获取打印序号
            _getGoodsPrintService.GetGoodsPrinted(productList, printName, "提货单");

            //改写订单状态为已打印
            //循环组合编码组
            foreach (Bill_orderProduct product in productList)
            {
                //获取具体订单编号数组
                string[] strOrderId = product.Ids.Split(',');
                //循环订单编号数组
                foreach (string sOrderId in strOrderId)
                {
                    // A new entity carrying only Id and the printed flag is passed to SaveOrder
                    // for each id, and an order found in several groups is saved once per group.
                    Bill_order order = new Bill_order();
                    order.IsBillOfLoadingPrinted = 1;
                    // A piece that is not an integer, such as the empty piece after a trailing
                    // comma, makes Convert.ToInt32 throw, and orders saved before that point stay
                    // marked.
                    order.Id = Convert.ToInt32(sOrderId);
                    _orderListService.SaveOrder(order);
                }
            }
        }
        #endregion
       

    }
}
