/*
 * Backs the print settings dialog. Start reads the stored print set, delivery addresses, ship
 * templates, printer-to-template links, current printers and invoice templates from the injected
 * services, hands them to one lazily created PrintSetView and shows it modally. The view gets this
 * presenter plus the injected delivery and invoice-template presenters, and calls back here to
 * save templates, printer links, print settings and the default sender. The orders print, buyer
 * message and shop setup presenters are not injected; each is resolved through ObjectGetter on
 * first use and cached, so later calls reuse that instance.
 */
using System.Collections.Generic;
using jalrero.KSOrderPrint.IPresenter;
using jalrero.KSOrderPrint.View;
using jalrero.KSOrderPrint.DbEntity;
using Jalrero.OrderCommon.Common;
using jalrero.KSOrderPrint.IService;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.KSOrderPrint.Presenter
{
    public class PrintSetPresenter : IPrintSetPresenter
    {
        private jalrero.KSOrderPrint.IService.IPrintSetService _printSetService;
        private jalrero.KSOrderPrint.IService.IManageDeleveryService _manageDeleveryService;
        private jalrero.KSOrderPrint.IService.IShipTemplateService _shipTemplateService;
        private jalrero.KSOrderPrint.IService.IInvoiceTemService _invoiceTemService;
        private jalrero.KSOrderPrint.IPresenter.IManageDeleveryPresenter _manageDeleveryPresenter;
        private jalrero.KSOrderPrint.IPresenter.IInvoiceTemplateManagePresenter _invoiceTmpPresenter;
        private jalrero.KSOrderPrint.IPresenter.IBuyerMessagePresenter _buyerMessagePresenter;
        public Jalrero.OrderCommon.DzmdInfo.IPresenter.ISetShopPresenter _setShopPresenter;
        /// <summary>
        /// The buyer-message and set-shop presenters are not constructor arguments, so their fields
        /// stay null until the matching property first resolves them.
        /// </summary>
        public PrintSetPresenter(jalrero.KSOrderPrint.IService.IPrintSetService printSetService, jalrero.KSOrderPrint.IService.IManageDeleveryService manageDeleveryService, jalrero.KSOrderPrint.IService.IShipTemplateService shipTemplateService, jalrero.KSOrderPrint.IService.IInvoiceTemService invoiceTemService, jalrero.KSOrderPrint.IPresenter.IManageDeleveryPresenter manageDeleveryPresenter, jalrero.KSOrderPrint.IPresenter.IInvoiceTemplateManagePresenter invoiceTmpPresenter )
        {
            this._printSetService = printSetService;
            this._manageDeleveryService = manageDeleveryService;
            this._invoiceTemService = invoiceTemService;
            this._manageDeleveryPresenter = manageDeleveryPresenter;
            this._invoiceTmpPresenter = invoiceTmpPresenter;
            this._shipTemplateService = shipTemplateService;
        }

        public Jalrero.OrderCommon.DzmdInfo.IPresenter.ISetShopPresenter SetShopPresenter
        {
            get
            {
                // Resolved on first read and then kept, so ShowSetShopView and ShowPddSetShopView
                // always reach the same set-shop presenter.
                if (_setShopPresenter == null)
                {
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
        private PrintSetView _printSetView;
        /// <summary>
        /// Built once and wired with this presenter and the two injected sub-presenters; every
        /// later Start reinitialises and reshows this same form rather than creating a new one.
        /// </summary>
        public PrintSetView View
        {
            get
            {
                if (_printSetView == null)
                {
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
                // Looked up on first use; both logistic print entry points below share this cached
                // instance.
                if (_ordersPrintPresenter == null)
                {
                    _ordersPrintPresenter = ObjectGetter.GetPresenter<IOrdersPrintPresenter>();
                }
                return _ordersPrintPresenter;
            }
        }




        #region Interface IPrintSetPresenter Impelement

        /// <summary>
        /// 开始打印设置
        /// </summary>
        public void Start()
        {
            // Every list is read fresh from the services on each Start, so values saved in a
            // previous session of the dialog appear when it opens again.
            Bill_printSet bill_printSet = _printSetService.GetPrintSet();
            IList<Bill_deliveryAddress> deliveris = _manageDeleveryService.GetBillDeliveryAddressesList();
            // Passes true to GetAllShipTemplate, whereas GetUserShipTemplate calls it with no
            // argument; the meaning of the flag is decided by the service.
            IList<Sys_shipTemplate> listShip = _shipTemplateService.GetAllShipTemplate(true);
            IList<Bill_printerToTemplate> listPrintTo = _shipTemplateService.GetPrinterToTem();
            IList<string> currentPrinters = _printSetService.GetCurrentPrinters();
            IList<Sys_invoiceTmp> list = _invoiceTemService.GetAllInvoiceTem();
            // The view is filled before ShowDialog, which blocks until the user closes the dialog.
            View.InitalView(bill_printSet, deliveris, listShip, currentPrinters,listPrintTo,list);
            View.ShowDialog();
        }

        /// <summary>
        /// 物流-单台打印机
        /// </summary>
        /// <param name="billOrderList"></param>
        public void StartLogisticSinglePrinter(IList<Bill_order> billOrderList)
        {
            // The order list is passed on unchanged; the single-printer and multi-printer paths
            // differ only in which view method of the orders print presenter they call.
            this.OrdersPrintPresenter.StartLogisticsSingleView(billOrderList);
        }

        /// <summary>
        /// 设置买家留言
        /// </summary>
        /// <param name="showMessage"></param>
        public void SetBuyerMessage(bool showMessage)
        {
            this.BuyerMessagePresenter.SetBuyerMessage(showMessage);
        }

        /// <summary>
        /// 物流多打印机
        /// </summary>
        /// <param name="billOrderList"></param>
        public void StartLogisticMorePrinter(IList<Bill_order> billOrderList)
        {
            this.OrdersPrintPresenter.StartLogisticsPluralityView(billOrderList);
        }

        /// <summary>
        /// 获取打印机列表
        /// </summary>
        /// <returns></returns>
        public IList<string> GetPrinters()
        {
            IList<string> printerList = new List<string>();
            // The result is whatever the print-set service reports as the current printers;
            // ShipTmpAndLogisticNoPresenter.GetPrinters reaches the same list through this method.
            printerList = _printSetService.GetCurrentPrinters();
            return printerList;
        }
        /// <summary>
        /// 获取用户发货模板
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shipTemplate> GetUserShipTemplate()
        {
            return _shipTemplateService.GetAllShipTemplate();
        }
        /// <summary>
        /// 保存发货模板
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
        /// 保存发货模板打印机
        /// </summary>
        /// <param name="listPrinterToTmp"></param>
        public void SavePrinterToTmp(IList<Bill_printerToTemplate> listPrinterToTmp)
        {
            _shipTemplateService.SavePrinterToTmp(listPrinterToTmp);
        }
        /// <summary>
        /// 获取发货模板与打印机关联关系
        /// </summary>
        /// <returns></returns>
        public IList<Bill_printerToTemplate> GetAllPrinterToTmp()
        {
            // Reads through GetAllPrinterToTmps, a separate service call from the GetPrinterToTem
            // used when the dialog starts.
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
        /// 设置默认发货人
        /// </summary>
        /// <param name="deliverId"></param>
        public void SaveDefaultDeliver(int deliverId)
        {
            // Only the address id is handed over; the service's SetDefult applies it as the
            // default sender.
            _manageDeleveryService.SetDefult(deliverId);
        }

        /// <summary>
        /// 店铺设置
        /// </summary>
        public void ShowSetShopView()
        {
            // Both shop setup entries use the same cached set-shop presenter, this one through
            // Start and the next through ShowPddView.
            this.SetShopPresenter.Start();
        }
        public void ShowPddSetShopView()
        {
            this.SetShopPresenter.ShowPddView();
        }

        #endregion
    }
}
