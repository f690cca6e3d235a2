/*
 * Controls the print settings dialog. Start gathers the print settings, delivery addresses, ship
 * templates, printer-to-template mappings, current printers and invoice templates from the
 * services, hands them all to the view and shows it modally. Most other methods pass a single view
 * request straight to one service. The shop setup, buyer message and orders print presenters are
 * resolved through ObjectGetter on first use and then cached. The view is built once and wired to
 * this presenter and to the delivery and invoice template presenters injected through the
 * constructor.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using jalrero.MTOrderPrint.IService;
using jalrero.MTOrderPrint.IPresenter;
using jalrero.MTOrderPrint.View;
using jalrero.MTOrderPrint.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;
using System.Windows.Forms;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using IInvoiceTemService = Jalrero.OrderCommon.DeliveryTmp.IService.IInvoiceTemService;
using IInvoiceTemplateManagePresenter = Jalrero.OrderCommon.DeliveryTmp.IPresenter.IInvoiceTemplateManagePresenter;
namespace jalrero.MTOrderPrint.Presenter
{
    /// <summary>
    /// 打印设置部分的控制器
    /// </summary>
    public class PrintSetPresenter : IPrintSetPresenter
    {
        /// <summary>
        /// The shop setup, buyer message and orders print presenters are not injected here. Each is
        /// resolved later through its lazy property.
        /// </summary>
        public PrintSetPresenter(IPrintSetService printSetService, IManageDeleveryService manageDeleveryService,
            IShipTemplateService shipTemplateService, IInvoiceTemService invoiceTemService,
            IManageDeleveryPresenter manageDeleveryPresenter, IInvoiceTemplateManagePresenter invoiceTmpPresenter,
            IOrdersPrintLogisticsSingleService ordersPrintLogisticsSingleService)
        {
            this._printSetService = printSetService;
            this._manageDeleveryService = manageDeleveryService;
            this._invoiceTemService = invoiceTemService;
            this._manageDeleveryPresenter = manageDeleveryPresenter;
            this._invoiceTmpPresenter = invoiceTmpPresenter;
            this._shipTemplateService = shipTemplateService;
            this._ordersPrintLogisticsSingleService = ordersPrintLogisticsSingleService;
        }

        private IPrintSetService _printSetService;
        private IManageDeleveryService _manageDeleveryService;
        private IShipTemplateService _shipTemplateService;
        private IInvoiceTemService _invoiceTemService;
        private IManageDeleveryPresenter _manageDeleveryPresenter;
        private IInvoiceTemplateManagePresenter _invoiceTmpPresenter;
        private IBuyerMessagePresenter _buyerMessagePresenter;

        private IOrdersPrintLogisticsSingleService _ordersPrintLogisticsSingleService;
        /// <summary>
        /// This field is public, so a caller can assign it directly. The SetShopPresenter property
        /// falls back to ObjectGetter only while the field is null.
        /// </summary>
        public ISetShopPresenter _setShopPresenter;
        private PrintSetView _printSetView;
        private IOrdersPrintPresenter _ordersPrintPresenter;


        /// <summary>
        /// Resolved on first access and then reused by ShowSetShopView and ShowPddSetShopView.
        /// </summary>
        public ISetShopPresenter SetShopPresenter
        {
            get
            {
                if (_setShopPresenter == null)
                {
                    _setShopPresenter = ObjectGetter.GetPresenter<ISetShopPresenter>();
                }
                return _setShopPresenter;
            }
        }

        /// <summary>
        /// Resolved on first access and then reused by every SetBuyerMessage call.
        /// </summary>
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

        /// <summary>
        /// 打印设置视图
        /// </summary>
        public PrintSetView View
        {
            get
            {
                // The wiring below happens only when the view is first created, so every Start
                // call reuses one view with the same presenters attached.
                if (_printSetView == null)
                {
                    _printSetView = new PrintSetView();
                    _printSetView.Presenter = this;
                    _printSetView.ManDeleveryPresenter = this._manageDeleveryPresenter;
                    _printSetView.InvoiceTmpPresenter = this._invoiceTmpPresenter;
                }
                return _printSetView;
            }
        }

        /// <summary>
        /// Resolved on first access and shared by both logistics printer entry points.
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

        public void Start()
        {
            // All data is fetched again on each Start, so reopening the dialog shows whatever was
            // saved since the last time.
            Bill_printSet printSetEntity = this._printSetService.GetPrintSet(); //设置表
            IList<Bill_deliveryAddress> listDeliver = this._manageDeleveryService.GetBillDeliveryAddressesList();//获取发货地址
            // Passes true, whereas GetUserShipTemplate passes null. What the argument selects is
            // decided by the ship template service.
            IList<Sys_shipTemplate> listShi = this._shipTemplateService.GetAllShipTemplate(true);//获取运单模版

            IList<Bill_printerToTemplate> listBillTem = this._shipTemplateService.GetPrinterToTem();
            // Comes from the same service call that GetPrinters returns, so the view's initial
            // printer list matches later GetPrinters results.
            IList<string> currentPrinter = this._printSetService.GetCurrentPrinters();//系统当前打印机
            IList<Sys_invoiceTmp> invoices = this._invoiceTemService.GetAllInvoiceTem();//发票模版
            this.View.InitalView(printSetEntity, listDeliver, listShi, currentPrinter, listBillTem, invoices);
            // Blocks until the user closes the settings dialog.
            this.View.ShowDialog();
        }

        public void StartLogisticSinglePrinter(IList<Bill_order> billOrderList)
        {
            // The single-order and multi-order logistics views are both opened by the orders print
            // presenter. This class only chooses which one.
            OrdersPrintPresenter.StartLogisticsSingleView(billOrderList);
        }

        public void SetBuyerMessage(bool showMessage)
        {
            // The showMessage flag is passed unchanged to the buyer message presenter.
            this.BuyerMessagePresenter.SetBuyerMessage(showMessage);
        }

        public void StartLogisticMorePrinter(IList<Bill_order> billOrderList)
        {
            OrdersPrintPresenter.StartLogisticsPluralityView(billOrderList);
        }

        public IList<string> GetPrinters()
        {
            List<string> printers = new List<string>();
            // Returns the print set service's printer list directly.
            return this._printSetService.GetCurrentPrinters();
        }

        public IList<Sys_shipTemplate> GetUserShipTemplate()
        {
            // Passes null instead of the true used in Start.
            return this._shipTemplateService.GetAllShipTemplate(null);
        }

        public void SaveShipTemplate(IList<Sys_shipTemplate> listShipTemplate)
        {
            this._shipTemplateService.SaveShipTemplate(listShipTemplate);
        }

        public IList<Bill_deliveryAddress> GetDelivers()
        {
            return this._manageDeleveryService.GetBillDeliveryAddressesList();
        }

        public void SavePrinterToTmp(IList<Bill_printerToTemplate> listPrinterToTmp)
        {
            // The whole printer-to-template list is passed to the ship template service in one
            // call.
            this._shipTemplateService.SavePrinterToTmp(listPrinterToTmp);
        }

        public IList<Bill_printerToTemplate> GetAllPrinterToTmp()
        {
            return this._shipTemplateService.GetAllPrinterToTmps();
        }

        public void SavePrintSet(Bill_printSet entity)
        {
            this._printSetService.SavePrintSet(entity);
        }

        public void SaveDefaultDeliver(int deliverId)
        {
            // Marks the delivery address with this id as the default through the delivery service.
            this._manageDeleveryService.SetDefult(deliverId);
        }

        public void ShowSetShopView()
        {
            // Both shop views go through the same cached shop presenter. This one calls Start,
            // while ShowPddSetShopView calls ShowPddView.
            this.SetShopPresenter.Start();
        }

        public void ShowPddSetShopView()
        {
            this.SetShopPresenter.ShowPddView();
        }

        public void Delete()
        {
            // Forwards to the logistics single service with no arguments. What it removes is
            // decided there.
            _ordersPrintLogisticsSingleService.Delete();
        }
    }
}
