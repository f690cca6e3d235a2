/*
 * Runs the print settings dialog. It gathers the print set, delivery addresses, shipping
 * templates, printer-to-template mappings, printers and invoice templates from their services,
 * hands them all to the view in one call and shows it modally. The view then saves changes through
 * the Save methods, each of which passes straight to one service. The delivery and
 * invoice-template presenters come from the constructor and are attached to the view. The shop,
 * buyer-message and orders-print presenters are resolved only on first use.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.TalvoVia.DbEntity;
using jalrero.TalvoVia.IPresenter;
using jalrero.TalvoVia.IService;
using jalrero.TalvoVia.View;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Renrafen.ToolBox.Common;

namespace jalrero.TalvoVia.Presenter
{
    /// <summary>
    /// 打印设置表现层
    /// </summary>
    public class PrintSetPresenter : IPrintSetPresenter
    {
        private IPrintSetService _printSetService;

        private IManageDeleveryService _manageDeleveryService;

        private IShipTemplateService _shipTemplateService;

        private IInvoiceTemService _invoiceTemService;

        private IManageDeleveryPresenter _manageDeleveryPresenter;

        private IInvoiceTemplateManagePresenter _invoiceTmpPresenter;

        private IBuyerMessagePresenter _buyerMessagePresenter;

        public ISetShopPresenter _setShopPresenter;

        private PrintSetView _printSetView;

        private IOrdersPrintPresenter _ordersPrintPresenter;

        public PrintSetPresenter(
            IPrintSetService printSetService,
            IManageDeleveryService manageDeleveryService,
            IShipTemplateService shipTemplateService,
            IInvoiceTemService invoiceTemService,
            IManageDeleveryPresenter manageDeleveryPresenter,
            IInvoiceTemplateManagePresenter invoiceTmpPresenter
            )
        {
            _printSetService = printSetService;
            _manageDeleveryService = manageDeleveryService;
            _invoiceTemService = invoiceTemService;
            _manageDeleveryPresenter = manageDeleveryPresenter;
            _invoiceTmpPresenter = invoiceTmpPresenter;
            _shipTemplateService = shipTemplateService;
        }

        public ISetShopPresenter SetShopPresenter
        {
            get
            {
                // Resolved from the container the first time ShowSetShopView needs it, and reused
                // afterwards.
                if (_setShopPresenter == null)
                {
                    _setShopPresenter = ObjectGetter.GetPresenter<ISetShopPresenter>();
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

        public PrintSetView View
        {
            get
            {
                if (_printSetView == null)
                {
                    // The view receives this presenter and both injected sub-presenters when it is
                    // created, so it holds all three from the start.
                    _printSetView = new PrintSetView
                    {
                        Presenter = this,
                        ManDeleveryPresenter = _manageDeleveryPresenter,
                        InvoiceTmpPresenter = _invoiceTmpPresenter
                    };
                }
                return _printSetView;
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
            Bill_printSet printSet = _printSetService.GetPrintSet();

            IList<Bill_deliveryAddress> deliveryAddresses = _manageDeleveryService.GetBillDeliveryAddressesList();

            //获得各种单据模板
            IList<Sys_shipTemplate> shipTemplates = _shipTemplateService.GetAllShipTemplate(true);

            IList<Bill_printerToTemplate> printerToTemplates = _shipTemplateService.GetPrinterToTem();

            IList<string> listPrinters = _printSetService.GetCurrentPrinters();

            IList<Sys_invoiceTmp> invoiceTmps = _invoiceTemService.GetAllInvoiceTem();

            // All lookups finish before the view is filled, so it is initialised in one call with
            // the complete data.
            View.InitalView(printSet, deliveryAddresses, shipTemplates, listPrinters, printerToTemplates, invoiceTmps);

            View.ShowDialog();
        }

        public void StartLogisticSinglePrinter(IList<Bill_order> billOrderList)
        {
            // Single and plural logistics printing both go to the same lazily resolved
            // orders-print presenter.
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
            IList<string> list = new List<string>();
            // The printers come from the print-set service, not from enumerating PrinterSettings
            // as the other presenters do.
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

        public void SaveDefaultDeliver(int deliverId)
        {
            // Marks one delivery address, chosen by id, as the default through the delivery
            // service.
            _manageDeleveryService.SetDefult(deliverId);
        }

        public void ShowSetShopView()
        {
            SetShopPresenter.Start();
        }

    }
}
