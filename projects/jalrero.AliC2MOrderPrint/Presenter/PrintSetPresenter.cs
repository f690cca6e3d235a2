/*
 * Drives the print settings dialog: injected services for print settings, delivery addresses, ship
 * templates and invoice templates handle the view's load and save requests. Start gathers the
 * settings, addresses, ship templates, printer-to-template mappings, current printers and invoice
 * templates, hands them to the view's InitalView and then shows the dialog modally. Shop settings,
 * buyer messages and order printing go to other presenters, each resolved through ObjectGetter the
 * first time its property is read. The view is created on first access and wired with this
 * presenter and the two injected presenters.
 */
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IPresenter;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.View;
using Jalrero.OrderCommon.LogisticsTmp.IPresenter;
using IPrintSetPresenter = jalrero.AliC2MOrderPrint.IPresenter.IPrintSetPresenter;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.AliC2MOrderPrint.Common;

namespace jalrero.AliC2MOrderPrint.Presenter
{
    public class PrintSetPresenter : IPrintSetPresenter
    {
        #region 声明变量
        private IPrintSetService _printSetService;
        private IManageDeleveryService _manageDeleveryService;
        private IShipTemplateService _shipTemplateService;
        private IInvoiceTemService _invoiceTemService;
        private IManageDeleveryPresenter _manageDeleveryPresenter;
        private IInvoiceTemplateManagePresenter _invoiceTmpPresenter;
        /// <summary>
        /// Not set by the constructor; filled only by the BuyerMessagePresenter getter.
        /// </summary>
        private IBuyerMessagePresenter _buyerMessagePresenter;
        private IOrdersPrintLogisticsSingleService _ordersPrintLogisticsSingleService;
        #endregion

        #region 构造构造
        /// <summary>
        /// Every argument is stored as given. The buyer-message, set-shop and orders-print
        /// presenters are not injected here but looked up lazily.
        /// </summary>
        public PrintSetPresenter(IPrintSetService printSetService, IManageDeleveryService manageDeleveryService, IShipTemplateService shipTemplateService, IInvoiceTemService invoiceTemService, IManageDeleveryPresenter manageDeleveryPresenter, IInvoiceTemplateManagePresenter invoiceTmpPresenter, IOrdersPrintLogisticsSingleService ordersPrintLogisticsSingleService)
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

        #region 公共属性
        /// <summary>
        /// Public backing field for SetShopPresenter, so assigning it directly bypasses the lazy
        /// lookup below.
        /// </summary>
        public ISetShopPresenter _setShopPresenter;
        public ISetShopPresenter SetShopPresenter
        {
            get
            {
                // ObjectGetter is asked only while the field is still null, so the same instance
                // is reused afterwards.
                if (_setShopPresenter == null)
                {
                    _setShopPresenter = Renrafen.ToolBox.Common.ObjectGetter.GetPresenter<ISetShopPresenter>();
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
                    _buyerMessagePresenter = Renrafen.ToolBox.Common.ObjectGetter.GetPresenter<IBuyerMessagePresenter>();
                }
                return _buyerMessagePresenter;
            }
        }
        private PrintSetView _printSetView;
        public PrintSetView View
        {
            get
            {
                if (_printSetView == null)
                {
                    // The view is built once and kept, so repeated Start calls reuse this instance
                    // and call InitalView on it again.
                    _printSetView = new PrintSetView { Presenter = this, ManDeleveryPresenter = _manageDeleveryPresenter, InvoiceTmpPresenter = _invoiceTmpPresenter };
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
                    _ordersPrintPresenter = Renrafen.ToolBox.Common.ObjectGetter.GetPresenter<IOrdersPrintPresenter>();
                return _ordersPrintPresenter;
            }
        }
        #endregion

        #region 公共方法
        public void Start()
        {
            Bill_printSet printSet = _printSetService.GetPrintSet();
            IList<Bill_deliveryAddress> deliverList = _manageDeleveryService.GetBillDeliveryAddressesList();
            // Start passes true here, while GetUserShipTemplate calls the parameterless overload.
            IList<Sys_shipTemplate> shipTemplate = _shipTemplateService.GetAllShipTemplate(true);
            IList<Bill_printerToTemplate> printerToTmps = _shipTemplateService.GetPrinterToTem();
            IList<string> listPrinter = _printSetService.GetCurrentPrinters();
            IList<Sys_invoiceTmp> invoiceTemplates = _invoiceTemService.GetAllInvoiceTem();
            // InitalView runs before ShowDialog so the controls already hold data when the modal
            // dialog opens. ShowDialog blocks until the dialog closes.
            View.InitalView(printSet, deliverList, shipTemplate, listPrinter, printerToTmps, invoiceTemplates);
            View.ShowDialog();
        }

        /// <summary>
        /// The single and plural logistics views both go through the lazily resolved
        /// OrdersPrintPresenter.
        /// </summary>
        public void StartLogisticSinglePrinter(IList<Bill_order> billOrderList)
        {
            OrdersPrintPresenter.StartLogisticsSingleView(billOrderList);
        }
        public void SetBuyerMessage(bool showMessage)
        {
            BuyerMessagePresenter.SetBuyerMessage(showMessage);
        }
        public void StartLogisticMorePrinter(IList<Bill_order> billOrderList)
        {
            OrdersPrintPresenter.StartLogisticsPluralityView(billOrderList);
        }

        public IList<string> GetPrinters()
        {
            return _printSetService.GetCurrentPrinters();
        }

        public IList<Sys_shipTemplate> GetUserShipTemplate()
        {
            return _shipTemplateService.GetAllShipTemplate();
        }

        public void SaveShipTemplate(IList<Sys_shipTemplate> listShipTemplate)
        {
            _shipTemplateService.SaveShipTemplate(listShipTemplate);
        }

        public IList<Bill_deliveryAddress> GetDelivers()
        {
            return _manageDeleveryService.GetBillDeliveryAddressesList();
        }

        public void SavePrinterToTmp(IList<Bill_printerToTemplate> listPrinterToTmp)
        {
            _shipTemplateService.SavePrinterToTmp(listPrinterToTmp);
        }

        public IList<Bill_printerToTemplate> GetAllPrinterToTmp()
        {
            return _shipTemplateService.GetAllPrinterToTmps();
        }


        public void SavePrintSet(Bill_printSet entity)
        {
            _printSetService.SavePrintSet(entity);
        }

        /// <summary>
        /// Marks the delivery address with this id as the default through the delivery service.
        /// </summary>
        public void SaveDefaultDeliver(int deliverId)
        {
            _manageDeleveryService.SetDefult(deliverId);
        }


        public void ShowSetShopView()
        {
            SetShopPresenter.Start();
        }


        /// <summary>
        /// Forwards to the logistics single-print service with no arguments.
        /// </summary>
        public void Delete()
        {
            _ordersPrintLogisticsSingleService.Delete();
        }

        #endregion
    }
}
