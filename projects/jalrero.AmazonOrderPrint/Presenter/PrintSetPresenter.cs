/*
 * Runs the modal print-settings dialog and relays its edits to the services. Start gathers the
 * print settings, sender addresses, ship templates, printer-to-template mappings, current printers
 * and invoice templates, passes them to the view in one call, and then shows it. The other methods
 * pass straight through to the services, or to the presenters for buyer messages, shop settings
 * and order printing, which are resolved and cached on first use. The view is built on first
 * access with this presenter and the two injected sub-presenters attached.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IPresenter;
using jalrero.AmazonOrderPrint.IService;
using jalrero.AmazonOrderPrint.View;
using Jalrero.OrderCommon;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.Common;
using IOrdersPrintPresenter = jalrero.AmazonOrderPrint.IPresenter.IOrdersPrintPresenter;
using Bill_deliveryAddress = jalrero.AmazonOrderPrint.DbEntity.Bill_deliveryAddress;
using Bill_order = jalrero.AmazonOrderPrint.DbEntity.Bill_order;

namespace jalrero.AmazonOrderPrint.Presenter
{
    public class PrintSetPresenter : IPrintSetPresenter
    {
        private IPrintSetService _printSetService;
        private IManageDeleveryService _manageDeleveryService;
        private IShipTemplateService _shipTemplateService;
        private IInvoiceTemService _invoiceTemService;
        /// <summary>
        /// Injected through the constructor and handed to the view when it is first built.
        /// </summary>
        private IManageDeleveryPresenter _manageDeleveryPresenter;
        private IInvoiceTemplateManagePresenter _invoiceTmpPresenter;
        private IBuyerMessagePresenter _buyerMessagePresenter;
        private PrintSetView _printSetView;

        // 添加店铺设置
        public Jalrero.OrderCommon.DzmdInfo.IPresenter.ISetShopPresenter _setShopPresenter;
        private IOrdersPrintPresenter _ordersPrintPresenter;

        public PrintSetPresenter(IPrintSetService printSetService, IManageDeleveryService manageDeleveryService,
            IShipTemplateService shipTemplateService, IInvoiceTemService invoiceTemService,
            IManageDeleveryPresenter manageDeleveryPresenter,
            IInvoiceTemplateManagePresenter invoiceTmpPresenter)
        {
            _printSetService = printSetService;
            _manageDeleveryService = manageDeleveryService;
            _invoiceTemService = invoiceTemService;
            _manageDeleveryPresenter = manageDeleveryPresenter;
            _invoiceTmpPresenter = invoiceTmpPresenter;
            _shipTemplateService = shipTemplateService;

        }

        public PrintSetView View
        {
            get
            {
                if (_printSetView == null)
                {
                    // The view is created once with all three presenters attached, and there is no
                    // setter to replace it.
                    _printSetView = new PrintSetView() { Presenter = this, ManDeleveryPresenter = _manageDeleveryPresenter, InvoiceTmpPresenter = _invoiceTmpPresenter };
                }
                return _printSetView;
            }
        }

        public Jalrero.OrderCommon.DzmdInfo.IPresenter.ISetShopPresenter SetShopPresenter
        {
            get
            {
                if (_setShopPresenter == null)
                {
                    // Resolved through ObjectGetter on first use, so ShowSetShopView works even
                    // though the constructor does not set it.
                    _setShopPresenter = ObjectGetter.GetPresenter<Jalrero.OrderCommon.DzmdInfo.IPresenter.ISetShopPresenter>();
                }
                return _setShopPresenter;
            }
        }
        
         public IBuyerMessagePresenter BuyerMessagePresenter
        {
            get
            {
                if (_buyerMessagePresenter == null)
                {
                    _buyerMessagePresenter = ObjectGetter.GetPresenter<IBuyerMessagePresenter>();
                }
                return _buyerMessagePresenter;
            }
        }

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

        public void Start()
        {
            // All lists are loaded before the view is initialised, so InitalView receives them
            // together; later edits go through the Save methods.
            Bill_printSet printSet = _printSetService.GetPrintSet();
            IList<Bill_deliveryAddress> deliverList = _manageDeleveryService.GetBillDeliveryAddressesList();
            // Start passes true here while GetUserShipTemplate passes null, so the two ask the
            // same service for ship templates with different arguments.
            IList<Sys_shipTemplate> shipTemplateList = _shipTemplateService.GetAllShipTemplate(true);
            IList<Bill_printerToTemplate> printerToTmpList = _shipTemplateService.GetPrinterToTem();
            IList<string> printerList = _printSetService.GetCurrentPrinters();
            IList<Sys_invoiceTmp> invoiceTmpList = _invoiceTemService.GetAllInvoiceTem();
            this.View.InitalView(printSet, deliverList, shipTemplateList, printerList, printerToTmpList, invoiceTmpList);
            // ShowDialog blocks until the settings dialog closes.
            View.ShowDialog();
        }

        /// <summary>
        /// 对选中的订单单个打印
        /// </summary>
        /// <param name="billOrderList">订单列表</param>
        public void StartLogisticSinglePrinter(IList<Bill_order> billOrderList)
        {
            // Delegates to the order-print presenter's single view; StartLogisticMorePrinter sends
            // the same kind of list to its plural view.
            OrdersPrintPresenter.StartLogisticsSingleView(billOrderList);
        }

        public void SetBuyerMessage(bool showMessage)
        {
            // Goes through the buyer-message presenter rather than a service, so that presenter is
            // resolved here if it has not been used yet.
            BuyerMessagePresenter.SetBuyerMessage(showMessage);
        }

        /// <summary>
        /// 对选中的订单批量打印
        /// </summary>
        /// <param name="billOrderList">订单列表</param>
        public void StartLogisticMorePrinter(IList<Bill_order> billOrderList)
        {
            OrdersPrintPresenter.StartLogisticsPluralityView(billOrderList);
        }

        /// <summary>
        /// 获得当前电脑所有打印机
        /// </summary>
        /// <returns></returns>
        public IList<string> GetPrinters()
        {

            // Asks the print-set service for the list, unlike
            // ChoosePrinterAndTmpPresenter.GetPrinters, which queries the printers itself.
            return _printSetService.GetCurrentPrinters();
        }
        /// <summary>
        /// 获得所有运送方式
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shipTemplate> GetUserShipTemplate()
        {
            return _shipTemplateService.GetAllShipTemplate(null);
        }
        /// <summary>
        /// 保存运送方式列表
        /// </summary>
        /// <param name="listShipTemplate"></param>
        public void SaveShipTemplate(IList<Sys_shipTemplate> listShipTemplate)
        {
            _shipTemplateService.SaveShipTemplate(listShipTemplate);
        }

        /// <summary>
        /// 获得寄货地址
        /// </summary>
        /// <returns></returns>
        public IList<Bill_deliveryAddress> GetDelivers()
        {
            return _manageDeleveryService.GetBillDeliveryAddressesList();
        }

        /// <summary>
        /// 保存打印机与模板对照表
        /// </summary>
        public void SavePrinterToTmp(IList<Bill_printerToTemplate> listPrinterToTmp)
        {
            // The mapping list is saved as given; GetAllPrinterToTmp reads it back, while Start
            // loads it through GetPrinterToTem.
            _shipTemplateService.SavePrinterToTmp(listPrinterToTmp);
        }
        /// <summary>
        /// 获得打印机与模板对照表
        /// </summary>
        public IList<Bill_printerToTemplate> GetAllPrinterToTmp()
        {
            return _shipTemplateService.GetAllPrinterToTmps();
        }
        /// <summary>
        /// 保存打印设置
        /// </summary>
        public void SavePrintSet(Bill_printSet entity)
        {
            // Saves the whole settings object; ChoosePrinterAndTmpPresenter makes the same call
            // after changing the printer and default template.
            _printSetService.SavePrintSet(entity);
        }



        /// <summary>
        /// 设置默认寄货地址
        /// </summary>
        public void SaveDefaultDeliver(int deliverId)
        {
            // Only the new id is passed, and the service handles the previous default.
            _manageDeleveryService.SetDefult(deliverId);
        }

        #region 打开设置店铺界面
        public void ShowSetShopView()
        {
            // The shop-settings presenter opens its own view, and nothing here is refreshed
            // afterwards.
            SetShopPresenter.Start();
        }
        #endregion
    }
}
