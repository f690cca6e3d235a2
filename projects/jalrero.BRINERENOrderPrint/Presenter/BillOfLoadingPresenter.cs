/*
 * Shows a modal bill of loading dialog that lists the products of the selected orders, lets the
 * user preview or print it on a chosen printer, and marks the printed orders. Start fills the view
 * with the products, wires the view to this presenter, loads the saved print settings and opens
 * the dialog. Print sends the rows to the goods print service and then saves each order id found
 * in a product's comma-separated Ids as printed. Invoice template editing is passed on to the
 * order print presenter, which is fetched on first use.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.BRINERENOrderPrint.DbEntity;
using jalrero.BRINERENOrderPrint.IPresenter;
using jalrero.BRINERENOrderPrint.IService;
using jalrero.BRINERENOrderPrint.View;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;

namespace jalrero.BRINERENOrderPrint.Presenter
{
    /// <summary>
    /// 提货单的Presenter层
    /// </summary>
    public class BillOfLoadingPresenter : IBillOfLoadingPresenter, IPresenterBase
    {
        Bill_printSet _billPrintSet;
         BillOfLoadingView _billOfLoadingView;
        IOrdersPrintPresenter _ordersPrintPresenter;

        //需要声明的本类中的服务组件
        readonly IBillOfLoadingService _billOfLoadingService;
        readonly IPrintSetService _printSetService;
        readonly IGetGoodsPrintService _getGoodsPrintService;
        readonly IOrderListService _orderListService;

        #region 构造函数（加载presenter）

        public BillOfLoadingPresenter(IBillOfLoadingService billOfLoadingService, IPrintSetService printSetService, IGetGoodsPrintService getGoodsPrintService, IOrderListService orderListService)
        {
            _billOfLoadingService = billOfLoadingService;
            _printSetService = printSetService;
            _getGoodsPrintService = getGoodsPrintService;
            _orderListService = orderListService;
        }

        #endregion
        
        #region 当前presenter加载view属性
        /// <summary>
        /// Resolved through ObjectGetter the first time it is read and cached afterwards.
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
        /// Created on first use. The setter lets another view replace it, and later calls use
        /// whichever instance is stored.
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

        #endregion

        #region 初始化各个参数的加载
        /// <summary>
        /// 加载初始化各个参数
        /// </summary>
        /// <param name="selectedOrders"></param>
        public void Start(IList<Bill_order> selectedOrders)
        {
            // The products are bound first, which also creates the view through the getter. The
            // presenter link and the print settings are applied afterwards, and ShowDialog blocks
            // until the dialog closes.
            GetBillProdect(selectedOrders);
            View.Presenter = this;
            _billPrintSet = _printSetService.GetPrintSet();
            View.InitialView(_billPrintSet);
            View.ShowDialog();
        }


        #endregion

        #region 加载系统中安装的打印机
        /// <summary>
        /// 加载系统中安装的打印机
        /// </summary>
        /// <returns></returns>
        public IList<string> GetPrinters()
        {
            List<string> list = new List<string>();
            try
            {
               

                System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();
                string systemDefaultPrinter = pd.PrinterSettings.PrinterName;
                // The system default printer goes first unless its name is empty or contains the
                // not-set text. Installed printers follow, and any name already in the list is
                // skipped. With default B and installed A and B, the result is B, A.
                if (!string.IsNullOrEmpty(systemDefaultPrinter) && systemDefaultPrinter.IndexOf("未设置默认打印机") <= -1)
                {
                    list.Add(systemDefaultPrinter);
                }
                foreach (string defaultPrintter in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
                {
                    if (list.IndexOf(defaultPrintter) <= -1)
                    {
                        list.Add(defaultPrintter);
                    }
                }
                
            }
            catch (System.Exception ex)
            {
                // After any error the printers collected so far are still returned, possibly none.
                Log.WriteLog(ex);

            }
            return list;
        }
        #endregion

        #region 根据物流模板名称显示发货单的预览或设计窗体
        /// <summary>
        /// 根据物流模板名称显示发货单的预览或设计窗体
        /// </summary>
        /// <param name="shipTemplateName"></param>
        public void StartInvoiceTemplateManageView(string shipTemplateName)
        {
            OrdersPrintPresenter.StartInvoiceTemplateManageView(shipTemplateName);
        }
        #endregion  

        #region 获取所有的订单商品
        /// <summary>
        /// 获取所有的订单商品
        /// </summary>
        /// <param name="selectedOrders"></param>
        public void GetBillProdect(IList<Bill_order> selectedOrders)
        {
            IList<Bill_orderProduct> list = _billOfLoadingService.GetBillProdect(selectedOrders);
            View.BindView(list);
        }
        #endregion

        #region 打印和设置打印后的状态
        public void PrintView(IList<Bill_orderProduct> productList, string printName)
        {
            // The preview uses the same rows and printer as Print but marks no order as printed.
            _getGoodsPrintService.GetGoodsPrintedView(productList,printName, "提货单");
        }

        public void Print(IList<Bill_orderProduct> productList,string printName)
        {
            // Printing happens before any order is marked, so an error while marking leaves the
            // job printed with only some orders flagged.
            _getGoodsPrintService.GetGoodsPrinted(productList, printName, "提货单");

            foreach (Bill_orderProduct product in productList)
            {
                // Each product carries the order ids it came from as comma-separated text; "12,15"
                // gives two saves. Each saved order holds only its Id and the printed flag. A
                // non-numeric id makes Convert.ToInt32 throw, which stops the loop after the saves
                // already made.
                string[] ids = product.Ids.Split(',');
                foreach (string id in ids)
                {
                    Bill_order order = new Bill_order();
                    order.IsBillOfLoadingPrinted = 1;
                    order.Id = Convert.ToInt32(id);
                    _orderListService.SaveOrder(order);
                }
            }
        }
        #endregion
    }
}
