/*
 * Runs the bill-of-loading dialog. It loads product rows for the selected orders through the
 * bill-of-loading service and shows them with the stored print settings. Rows are printed or
 * previewed through the goods-print service under the fixed label 提货单. After a real print, every
 * order id packed into each printed row's Ids is flagged as printed through the order service. The
 * view and the orders-print presenter are created lazily on first use, and template management is
 * handed to that orders-print presenter.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IPresenter;
using jalrero.JdOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.JdOrderPrint.View;

namespace jalrero.JdOrderPrint.Presenter
{
    public class BillOfLoadingPresenter : IBillOfLoadingPresenter
    {
        #region 属性
        private Bill_printSet _billPrintSet;
        private BillOfLoadingView _billOfLoadingView;
        private IOrdersPrintPresenter _ordersPrintPresenter;
        /// <summary>
        /// BillOfLoadingService服务，在构造方法中实例化
        /// </summary>
        private readonly IBillOfLoadingService _billOfLoadingService;
        /// <summary>
        /// PrintSetService服务，在构造方法中实例化
        /// </summary>
        private readonly IPrintSetService _printSetService;
        /// <summary>
        /// GetGoodsPrintService服务，在构造方法中实例化
        /// </summary>
        private readonly IGetGoodsPrintService _getGoodsPrintService;
        /// <summary>
        /// 订单表的服务
        /// </summary>
        private readonly IOrderListService _orderListService;

        #endregion

        #region 默认构造
        public BillOfLoadingPresenter(IBillOfLoadingService billOfLoadingService, IPrintSetService printSetService, IGetGoodsPrintService getGoodsPrintService, IOrderListService orderListService)
        {
            _billOfLoadingService = billOfLoadingService;
            _printSetService = printSetService;
            _getGoodsPrintService = getGoodsPrintService;
            _orderListService = orderListService;
        }
        #endregion

        /// <summary>
        /// 注入订单打印表现者
        /// </summary>
        public IOrdersPrintPresenter OrdersPrintPresenter
        {
            // Resolved from ObjectGetter on first access, then reused for the presenter's
            // lifetime.
            get
            {
                //懒加载服务
                if (_ordersPrintPresenter == null)
                {
                    _ordersPrintPresenter = ObjectGetter.GetPresenter<IOrdersPrintPresenter>();
                }
                return _ordersPrintPresenter;
            }
        }

        #region 得到和设置 - BillOfLoadingView

        /// <summary>
        /// 得到和设置
        /// </summary>
        public BillOfLoadingView View
        {
            get
            {
                // Created on first access without a Presenter. Start assigns it after this getter
                // has created the view.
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

        #region 开始

        /// <summary>
        /// 开始
        /// </summary>
        public void Start(IList<Bill_order> selectedOrders)
        {
            // Binding the product list first creates the view through the View getter. The rows
            // are therefore in place before Presenter is set, settings are loaded and the modal
            // dialog opens.
            GetBillProdect(selectedOrders);
            View.Presenter = this;
            // The loaded print set is kept in the field and handed to InitialView.
            _billPrintSet = _printSetService.GetPrintSet();
            View.InitialView(_billPrintSet);
            View.ShowDialog();
        }
        #endregion

        #region 得到和设置打印机列表

        /// <summary>
        /// 得到和设置打印机列表
        /// </summary>
        public IList<string> GetPrinters()
        {
            var result = new List<string>();
            try
            {
                // A new PrintDocument reports the system default printer. It is listed first
                // unless its name is empty or contains the 未设置默认打印机 marker.
                var t = new PrintDocument();
                var defaultPrinter = t.PrinterSettings.PrinterName;
                if (!string.IsNullOrEmpty(defaultPrinter) && defaultPrinter.IndexOf("未设置默认打印机") <= (-1))
                {
                    result.Add(defaultPrinter);
                }
                // Installed printers are appended in system order, skipping names already present:
                // default A with installed B and A gives A, B.
                foreach (string s in PrinterSettings.InstalledPrinters)
                {
                    if (result.IndexOf(s) <= (-1))
                    {
                        result.Add(s);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any failure is logged, and the printers gathered so far are returned, which may
                // be an empty list.
                Log.WriteLog(ex);
            }
            return result;
        }

        #endregion

        #region 开始进入发货单模板管理

        /// <summary>
        /// 开始进入发货单模板管理
        /// </summary>
        /// <param name="shipTemplateName">配送单模板</param>
        public void StartInvoiceTemplateManageView(string shipTemplateName)
        {
            OrdersPrintPresenter.StartInvoiceTemplateManageView(shipTemplateName);
        }
        #endregion

        #region 获取提货单

        /// <summary>
        /// 获取提货单
        /// </summary>
        public void GetBillProdect(IList<Bill_order> selectedOrders)
        {
            var list = _billOfLoadingService.GetBillProdect(selectedOrders);
            View.BindView(list);
        }
        #endregion

        #region 执行打印预览

        /// <summary>
        /// 执行打印预览
        /// </summary>
        /// <param name="productList"></param>
        /// <param name="PrintName"></param>
        public void PrintView(IList<Bill_orderProduct> productList, string PrintName)
        {
            // Preview only. Unlike Print, it flags no order as printed.
            _getGoodsPrintService.GetGoodsPrintedView(productList, PrintName, "提货单");
        }
        #endregion

        #region 执行打印
        /// <summary>
        /// 执行打印
        /// </summary>
        /// <param name="productList"></param>
        /// <param name="PrintName"></param>
        public void Print(IList<Bill_orderProduct> productList,string PrintName)
        {
            // Printing runs before any order is flagged, so an exception thrown here leaves every
            // order unflagged.
            _getGoodsPrintService.GetGoodsPrinted(productList, PrintName, "提货单");
            foreach (var pro in productList)
            {
                // Each row carries the ids of its source orders as a comma list. Ids "12,15" saves
                // two orders, 12 and 15, each with IsBillOfLoadingPrinted set to 1.
                // Convert.ToInt32 throws on any piece that is not a number, including an empty
                // one, and that stops the remaining saves.
                var orids = pro.Ids.Split(',');
                foreach (var orid in orids)
                {
                    // A new Bill_order with only Id and the printed flag set is handed to
                    // SaveOrder.
                    var order = new Bill_order();
                    order.IsBillOfLoadingPrinted = 1;
                    order.Id = Convert.ToInt32(orid);
                    _orderListService.SaveOrder(order);
                }
            }
        }
        #endregion

       
    }
}
