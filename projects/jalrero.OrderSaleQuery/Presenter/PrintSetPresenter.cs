/*
 * Presenter behind the modal print settings dialog. Start gathers the print settings, delivery
 * addresses, system ship templates, printer-to-template mappings, current printers and invoice
 * templates from four services, passes them to the view in one InitalView call and shows it with
 * ShowDialog. The view is created once and wired to this presenter and to the two management
 * presenters received in the constructor. The other members forward saves and lookups to the
 * services, or open the logistics print and buyer message screens through presenters that
 * ObjectGetter supplies on first use.
 */
using System.Collections.Generic;
using jalrero.OrderSaleQuery.IPresenter;
using jalrero.OrderSaleQuery.IService;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.Common;
using jalrero.OrderSaleQuery.View;
using Renrafen.ToolBox.Common;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.OrderSaleQuery.Presenter
{
    /// <summary>
    /// Collaborators that are built on demand are cached in the fields below, so each one is
    /// fetched or created at most once per presenter instance.
    /// </summary>
    public class PrintSetPresenter : IPrintSetPresenter, IPresenterBase
    {
        private IPrintSetService _printSetService;     
        private IManageDeleveryService _manageDeleveryService;
        private IShipTemplateService _shipTemplateService;
        private IInvoiceTemService _invoiceTemService;
        private IManageDeleveryPresenter _manageDeleveryPresenter;
        private IInvoiceTemplateManagePresenter _invoiceTmpPresenter;
     
        /// <summary>
        /// Filled on first use by the matching property. The two management presenters above come
        /// from the constructor instead.
        /// </summary>
        private IBuyerMessagePresenter _buyerMessagePresenter;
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
            this._printSetService = printSetService;
            this._manageDeleveryService = manageDeleveryService;
            this._invoiceTemService = invoiceTemService;
            this._manageDeleveryPresenter = manageDeleveryPresenter;
            this._invoiceTmpPresenter = invoiceTmpPresenter;
            this._shipTemplateService = shipTemplateService;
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

        /// <summary>
        /// 打印设置界面
        /// </summary>
        public PrintSetView View
        {
            get
            {
                // Built on first access and reused, so the dialog keeps its presenter wiring
                // across repeated Start calls.
                if (_printSetView == null)
                {
                    _printSetView = new PrintSetView();
                    _printSetView.Presenter = this;
                    _printSetView.ManDeleveryPresenter = _manageDeleveryPresenter;
                    _printSetView.InvoiceTmpPresenter = _invoiceTmpPresenter;
                }
                return _printSetView;
            }
        }
        /// <summary>
        /// 菜鸟物流单打印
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
        /// 启动打印设置界面
        /// </summary>
        public void Start()
        {
            Bill_printSet printSet = this._printSetService.GetPrintSet();
            // true is passed to GetAllShipTemplate here, whereas GetUserShipTemplate passes null
            // to the same call.
            bool isSys = true;
            IList<Bill_deliveryAddress> listDeliveryAddress = _manageDeleveryService.GetBillDeliveryAddressesList();
            IList<Sys_shipTemplate> listShipTmp = _shipTemplateService.GetAllShipTemplate(isSys);
            IList<Bill_printerToTemplate> listPrinterToTmp = _shipTemplateService.GetPrinterToTem();
            IList<string> printter = _printSetService.GetCurrentPrinters();
            IList<Sys_invoiceTmp> listInvoiceTmp = _invoiceTemService.GetAllInvoiceTem();
            // Every list is loaded before the view is shown. ShowDialog blocks until the dialog
            // closes.
            View.InitalView(printSet, listDeliveryAddress, listShipTmp, printter, listPrinterToTmp, listInvoiceTmp);
            View.ShowDialog();
        }

        /// <summary>
        /// 个性化配置供打印物流订单使用
        /// </summary>
        /// <param name="billOrderList"></param>
        public void StartLogisticSinglePrinter(IList<Bill_order> billOrderList)
        {
            // Single and plural logistics printing both go through the same IOrdersPrintPresenter
            // and differ only in which of its views they start.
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

        /// <summary>
        /// 获取已经安装的打印机
        /// </summary>
        public IList<string> GetPrinters()
        {
            IList<string> listPrinter = new List<string>();
            // Returns the service's printer list, the same source Start feeds to the view.
            listPrinter = _printSetService.GetCurrentPrinters();
            return listPrinter;
        }

        #region IPrintSetService

        public IList<Sys_shipTemplate> GetUserShipTemplate()
        {
            return _shipTemplateService.GetAllShipTemplate(null);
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

        /// <summary>
        /// Writes the whole print settings entity back through the same service method the other
        /// two presenters use.
        /// </summary>
        public void SavePrintSet(Bill_printSet entity)
        {
            _printSetService.SavePrintSet(entity);
        }


        /// <summary>
        /// Passes the delivery address id to the delivery service's SetDefult.
        /// </summary>
        public void SaveDefaultDeliver(int deliverId)
        {
            _manageDeleveryService.SetDefult(deliverId);
        }
        #endregion
    }
}
