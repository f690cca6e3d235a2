/*
 * Runs the print settings dialog. Start loads the print set, delivery addresses, ship templates,
 * printers, printer-to-template bindings and invoice templates from the injected services, hands
 * them to PrintSetView in one InitalView call, and then shows the view modally. The view calls
 * back through Presenter to save settings, templates, bindings and the default address, and each
 * of these calls passes straight to a service. The presenters for shop setup, buyer messages and
 * order printing are resolved from ObjectGetter on first use and cached in fields, while the other
 * collaborators come through the constructor.
 */
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IPresenter;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.View;
using System.Collections.Generic;
using System.Windows.Forms;

namespace jalrero.OrderPrint.Presenter
{
    public class PrintSetPresenter : IPrintSetPresenter
    {
        #region Fields
        private IPrintSetService _printSetService;
        private IManageDeleveryService _manageDeleveryService;
        private IShipTemplateService _shipTemplateService;
        private IInvoiceTemService _invoiceTemService;
        private IManageDeleveryPresenter _manageDeleveryPresenter;
        private IInvoiceTemplateManagePresenter _invoiceTmpPresenter;
        /// <summary>
        /// Not set by the constructor; BuyerMessagePresenter fills it on first access.
        /// </summary>
        private IBuyerMessagePresenter _buyerMessagePresenter;
        //订单打印的业务逻辑层
        private readonly IOrdersPrintLogisticsSingleService _ordersPrintLogisticsSingleService;
        #endregion

        #region Ctr
        /// <summary>
        /// Only stores its arguments; nothing is loaded here, so the view and the lazily resolved
        /// presenters are created only when first used.
        /// </summary>
        public PrintSetPresenter(IPrintSetService printSetService,
            IManageDeleveryService manageDeleveryService,
            IShipTemplateService shipTemplateService,
            IInvoiceTemService invoiceTemService,
            IManageDeleveryPresenter manageDeleveryPresenter,
            IInvoiceTemplateManagePresenter invoiceTmpPresenter,
            IOrdersPrintLogisticsSingleService ordersPrintLogisticsSingleService)
        {
            _printSetService = printSetService;
            _manageDeleveryService = manageDeleveryService;
            _invoiceTemService = invoiceTemService;
            _manageDeleveryPresenter = manageDeleveryPresenter;
            _invoiceTmpPresenter = invoiceTmpPresenter;
            _shipTemplateService = shipTemplateService;
            _ordersPrintLogisticsSingleService = ordersPrintLogisticsSingleService;
        }
        #endregion

        #region Properties
        /// <summary>
        /// This field is public, and the getter resolves a presenter only while it is null, so an
        /// instance assigned from outside is kept.
        /// </summary>
        public ISetShopPresenter _setShopPresenter;
        public ISetShopPresenter SetShopPresenter
        {
            get
            {
                if (_setShopPresenter == null)
                {
                    _setShopPresenter = Renrafen.ToolBox.Common.ObjectGetter.GetPresenter<ISetShopPresenter>();
                }
                return _setShopPresenter;
            }
        }
        /// <summary>
        /// 订单留言显示处理类
        /// </summary>
        public IBuyerMessagePresenter BuyerMessagePresenter
        {
            get
            {
                if (_buyerMessagePresenter == null)
                {
                    _buyerMessagePresenter = Renrafen.ToolBox.Common.ObjectGetter.GetPresenter<IBuyerMessagePresenter>();
                }
                return _buyerMessagePresenter;
            }
        }

        PrintSetView _printSetView;
        public PrintSetView View
        {
            get
            {
                if (_printSetView == null)
                {
                    // The view is built once with this presenter and with the delivery and
                    // invoice-template presenters wired in, and later Start calls reuse the same
                    // instance.
                    _printSetView = new PrintSetView()
                    {
                        Presenter = this,
                        ManDeleveryPresenter = _manageDeleveryPresenter,
                        InvoiceTmpPresenter = _invoiceTmpPresenter,
                    };
                }
                return _printSetView;
            }
        }

        private IOrdersPrintPresenter _ordersPrintPresenter;
        public IOrdersPrintPresenter OrdersPrintPresenter
        {
            get
            {
                if (_ordersPrintPresenter == null)
                {
                    // Resolved on first access and cached, so both printer entry points share one
                    // order-print presenter.
                    _ordersPrintPresenter = Renrafen.ToolBox.Common.ObjectGetter.GetPresenter<IOrdersPrintPresenter>();
                }
                return _ordersPrintPresenter;
            }
        }
        #endregion

        #region Interface Method
        /// <summary>
        /// 启动函数
        /// </summary>
        public void Start()
        {
            // Data is read fresh on each Start, so the reused view is refilled with the current
            // settings every time it opens.
            Bill_printSet ps = _printSetService.GetPrintSet();
            var deliveryAddressList = _manageDeleveryService.GetBillDeliveryAddressesList();
            var shipTemplateList = _shipTemplateService.GetAllShipTemplate(true);
            var printerToTem = _shipTemplateService.GetPrinterToTem();
            var printers = _printSetService.GetCurrentPrinters();
            var invoiceTem = _invoiceTemService.GetAllInvoiceTem();

            // InitalView runs before ShowDialog so that the dialog opens already filled.
            View.InitalView(ps, deliveryAddressList, shipTemplateList, printers, printerToTem, invoiceTem);
            View.ShowDialog();
        }

        /// <summary>
        /// 启动快递面单打印
        /// </summary>
        /// <param name="billOrderList"></param>
        public void StartLogisticSinglePrinter(IList<Bill_order> billOrderList)
        {
            // Hands the orders to the single-order logistics print view of the order-print
            // presenter.
            OrdersPrintPresenter.StartLogisticsSingleView(billOrderList);
        }

        public void SetBuyerMessage(bool showMessage)
        {
            // Forwards the flag to the buyer-message presenter, resolving it first if needed.
            BuyerMessagePresenter.SetBuyerMessage(showMessage);
        }
        /// <summary>
        /// 启动快递面单打印
        /// </summary>
        /// <param name="billOrderList"></param>
        public void StartLogisticMorePrinter(IList<Bill_order> billOrderList)
        {
            // Same as StartLogisticSinglePrinter, but opens the multi-order logistics print view.
            OrdersPrintPresenter.StartLogisticsPluralityView(billOrderList);
        }

        #endregion

        #region Other Mehthod
        /// <summary>
        /// 获取打印机
        /// </summary>
        public IList<string> GetPrinters()
        {
            var twmPrinters = _printSetService.GetCurrentPrinters();

            return twmPrinters;
        }

        /// <summary>
        /// 获取自定义的发货方式
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shipTemplate> GetUserShipTemplate()
        {
            // Differs from the call in Start only in passing null instead of true to
            // GetAllShipTemplate.
            return _shipTemplateService.GetAllShipTemplate(null);
        }
        /// <summary>
        /// 保存自定义的发货方式
        /// </summary>
        /// <param name="listShipTemplate"></param>
        public void SaveShipTemplate(IList<Sys_shipTemplate> listShipTemplate)
        {
            _shipTemplateService.SaveShipTemplate(listShipTemplate);
        }

        /// <summary>
        /// 获取发货地址
        /// </summary>
        /// <returns></returns>
        public IList<Bill_deliveryAddress> GetDelivers()
        {
            return _manageDeleveryService.GetBillDeliveryAddressesList();
        }

        /// <summary>
        /// 保存打印机与模板的绑定
        /// </summary>
        public void SavePrinterToTmp(IList<Bill_printerToTemplate> listPrinterToTmp)
        {
            _shipTemplateService.SavePrinterToTmp(listPrinterToTmp);
        }
        /// <summary>
        /// 获取打印机与模板的绑定
        /// </summary>
        public IList<Bill_printerToTemplate> GetAllPrinterToTmp()
        {
            return _shipTemplateService.GetAllPrinterToTmps();
        }
        /// <summary>
        /// 保存打印设置
        /// </summary>
        /// <param name="entity"></param>
        public void SavePrintSet(Bill_printSet entity)
        {
            _printSetService.SavePrintSet(entity);
        }

        /// <summary>
        /// 保存默认发货地址
        /// </summary>
        /// <param name="deliverId"></param>
        public void SaveDefaultDeliver(int deliverId)
        {
            _manageDeleveryService.SetDefult(deliverId);
        }
        /// <summary>
        /// 打开商铺绑定
        /// </summary>
        public void ShowSetShopView()
        {
            SetShopPresenter.Start();
        }
        /// <summary>
        /// 删除
        /// </summary>
        public void Delete()
        {
            // Forwarded to the order-print logistics service, not to the print-set service.
            _ordersPrintLogisticsSingleService.Delete();
        }


        #endregion

    }
}
