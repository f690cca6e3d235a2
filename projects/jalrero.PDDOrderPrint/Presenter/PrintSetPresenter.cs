/*
 * Runs the print-settings dialog and passes its load and save requests to the print-set,
 * delivery-address, ship-template and invoice-template services. Start collects the current
 * settings, addresses, templates, printers and printer-to-template mappings, fills the view with
 * them and shows it modally. The view calls back into this presenter, which forwards each save or
 * get to one service call. Related presenters are created lazily through ObjectGetter on first
 * use, and the view itself is built once and then reused.
 */
using System.Collections.Generic;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.IService;
using Renrafen.ToolBox.Common;
using jalrero.PDDOrderPrint.View;
using System.Windows.Forms;
using jalrero.PDDOrderPrint.DbEntity;
using Jalrero.OrderCommon.SubPlatformModule;
using Jalrero.OrderCommon.LogisticsTmp;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.IService;
using IInvoiceTemplateManagePresenter = Jalrero.OrderCommon.DeliveryTmp.IPresenter.IInvoiceTemplateManagePresenter;

namespace jalrero.PDDOrderPrint.Presenter
{
    /// <summary>
    /// 打印设置相关
    /// </summary>
    public class PrintSetPresenter : IPrintSetPresenter
    {
        /// <summary>
        /// These services come from the constructor, while the buyer-message and shop-setting
        /// presenters are fetched lazily through their properties.
        /// </summary>
        private IPrintSetService _printSetService;
        //---发货人地址
        private IManageDeleveryService _manageDeleveryService;
        //---模板
        private IShipTemplateService _shipTemplateService;
        //---面单模板
        private IInvoiceTemService _invoiceTemService;
        //---发货地界面
        private IManageDeleveryPresenter _manageDeleveryPresenter;
        //---面单模板
        private IInvoiceTemplateManagePresenter _invoiceTmpPresenter;
        //---买家留言界面
        private IBuyerMessagePresenter _buyerMessagePresenter;

        private IOrdersPrintLogisticsSingleService _ordersPrintLogisticsSingleService;
        //---打印机预设
        public ISetShopPresenter _setShopPresenter;

        /// <summary>
        /// The constructor stores only the injected dependencies and does no loading; data is
        /// fetched when Start runs.
        /// </summary>
        public PrintSetPresenter(IPrintSetService printSetService,
            IManageDeleveryService manageDeleveryService,
            IShipTemplateService shipTemplateService,
            IInvoiceTemService invoiceTemService,
            IManageDeleveryPresenter manageDeleveryPresenter,
            IInvoiceTemplateManagePresenter invoiceTmpPresenter,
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


        /// <summary>
        /// Resolves the presenter on first access; because _setShopPresenter is public, a value
        /// assigned beforehand is kept and no lookup happens.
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
        /// The view is created once and wired to this presenter and the two sub-presenters, so
        /// later Start calls reuse the same form with those links in place.
        /// </summary>
        public PrintSetView View
        {
            get
            {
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

        private IOrdersPrintPresenter _ordersPrintPresenter;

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
        /// Every source is read fresh on each call before the view is filled, so the dialog always
        /// opens with the current stored data.
        /// </summary>
        public void Start()
        {
            Bill_printSet entity = this._printSetService.GetPrintSet();

            //--- 获取当前地址
            var deliverList = _manageDeleveryService.GetBillDeliveryAddressesList();
            //--- 获取当前模板
            var userTmp = _shipTemplateService.GetAllShipTemplate(true);
            // Loads the printer-to-template mappings that the view pairs with the printer list
            // fetched next.
            var printtToTmp = _shipTemplateService.GetPrinterToTem();
            //--- 打印机
            var printersList = _printSetService.GetCurrentPrinters();

            //--- 默认模板
            var allTmp = _invoiceTemService.GetAllInvoiceTem();

            //----初始化View控件
            this.View.InitalView(entity, deliverList, userTmp, printersList, printtToTmp, allTmp);

            // Blocks until the dialog closes; the view does any saving through this presenter's
            // Save methods while it is open.
            this.View.ShowDialog();
        }

        /// <summary>
        /// The single-order and multi-order logistics views are both opened through the lazily
        /// resolved order-print presenter.
        /// </summary>
        public void StartLogisticSinglePrinter(IList<Bill_order> billOrderList)
        {
            this.OrdersPrintPresenter.StartLogisticsSingleView(billOrderList);
        }

        /// <summary>
        /// 买家留言
        /// </summary>
        /// <param name="showMessage"></param>
        public void SetBuyerMessage(bool showMessage)
        {
            this.BuyerMessagePresenter.SetBuyerMessage(showMessage);
        }

        public void StartLogisticMorePrinter(IList<Bill_order> billOrderList)
        {
            this.OrdersPrintPresenter.StartLogisticsPluralityView(billOrderList);
        }

        /// <summary>
        /// 获取当前打印机名
        /// </summary>
        /// <returns></returns>
        public IList<string> GetPrinters()
        {
            return _printSetService.GetCurrentPrinters();
        }

        /// <summary>
        /// 获取用户自定义模板
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shipTemplate> GetUserShipTemplate()
        {
            // Passes null where Start passes true, so this list and the one shown at startup come
            // from different calls to the service.
            return _shipTemplateService.GetAllShipTemplate(null);
        }

        public void SaveShipTemplate(IList<Sys_shipTemplate> listShipTemplate)
        {
            _shipTemplateService.SaveShipTemplate(listShipTemplate);
        }

        /// <summary>
        /// This is the same service call Start uses for the view's address list.
        /// </summary>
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
        /// The chosen default is stored by id through the delivery service's SetDefult.
        /// </summary>
        public void SaveDefaultDeliver(int deliverId)
        {
            _manageDeleveryService.SetDefult(deliverId);
        }

       
        /// <summary>
        /// 打印机预设
        /// </summary>
        public void ShowSetShopView()
        {
            SetShopPresenter.Start();
        }
        /// <summary>
        /// Uses the same lazily resolved presenter as ShowSetShopView, opening its PDD view instead
        /// of Start.
        /// </summary>
        public void ShowPddSetShopView()
        {
            SetShopPresenter.ShowPddView();
        }
           
        /// <summary>
        /// Forwards to the logistics single-print service with no arguments.
        /// </summary>
        public void Delete()
        {
            _ordersPrintLogisticsSingleService.Delete();
        }
    }
}
