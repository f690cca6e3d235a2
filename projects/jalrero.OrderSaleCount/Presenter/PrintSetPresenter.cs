/*
 * Runs the print settings dialog. Start gathers the print settings, delivery addresses, ship
 * templates, printer-to-template links, the current printers and the waybill invoice templates,
 * then binds them all to the view and opens it modally. The view calls back into the save and
 * lookup methods, which pass to the injected services. It also calls the waybill print presenter
 * and the buyer message presenter; both are resolved lazily, the first time they are used.
 */
using System.Collections.Generic;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.View;
using jalrero.OrderSaleCount.IView;

using System.Drawing.Printing;
using Jalrero.OrderCommon.Common;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.Tool;
using Jalrero.OrderCommon.DeliveryTmp.IService;
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;

namespace jalrero.OrderSaleCount.Presenter
{
    public class PrintSetPresenter : IPrintSetPresenter, IPresenterBase
    {
        private IPrintSetService _printSetService;//操纵数据库的接口
        private IManageDeleveryService _manageDeleveryService;//发货地址操纵数据库的接口
        /// <summary>
        /// The stored ship templates are read and written here, along with the printer-to-template
        /// links.
        /// </summary>
        private IShipTemplateService _shipTemplateService;//TMS存储在数据库中的SHIPTEMPLATE对应的数据库操作
        private IInvoiceTemService _invoiceTemService;//电子面单模板接口
        private IManageDeleveryPresenter _manageDeleveryPresenter;
        private IInvoiceTemplateManagePresenter _invoiceTmpPresenter;//模板移植页面


        private IBuyerMessagePresenter _buyerMessagePresenter;//买家留言是否显示界面的Presenter
        private PrintSetView _printSetView;

        //打印presenter

        private IOrdersPrintPresenter _ordersPrintPresenter;

        #region 属性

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
        /// 界面
        /// </summary>
        public PrintSetView View
        {
            get 
            {
                if (_printSetView == null)
                {
                    // The delivery and template presenters from the constructor are handed to the
                    // view when it is built, so the view uses the instances this presenter was
                    // given.
                    _printSetView = new PrintSetView()
                    {
                        Presenter = this,
                        ManDeleveryPresenter = _manageDeleveryPresenter,
                        InvoiceTmpPresenter = _invoiceTmpPresenter
                    };
                }
                return _printSetView;
            }
        }

        /// <summary>
        /// 打印电子面单的Presenter 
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
        #endregion

        #region IPrintSetPresenter 成员PrintSetPresenter
        public PrintSetPresenter(IPrintSetService printSetService, IManageDeleveryService manageDeleveryService,IShipTemplateService shipTemplateService, IInvoiceTemService invoiceTemService, IManageDeleveryPresenter manageDeleveryPresenter,IInvoiceTemplateManagePresenter invoiceTmpPresenter)
        {
            _printSetService = printSetService;
            _manageDeleveryService = manageDeleveryService;
            _invoiceTemService = invoiceTemService;
            _manageDeleveryPresenter = manageDeleveryPresenter;
            _invoiceTmpPresenter = invoiceTmpPresenter;
        
            _shipTemplateService=shipTemplateService;
        }
        #region 启动打印设置界面
        public void Start()
        {
            Bill_printSet printSet = _printSetService.GetPrintSet();
            IList<Bill_deliveryAddress> deliverys = _manageDeleveryService.GetBillDeliveryAddressesList();
            // Start passes true to GetAllShipTemplate, while GetUserShipTemplate calls the
            // overload without arguments.
            IList<Sys_shipTemplate> shipTemplate = _shipTemplateService.GetAllShipTemplate(true);
            IList<Bill_printerToTemplate> printerToTem=_shipTemplateService.GetPrinterToTem();





            // The printer list comes from the print-set service, so GetPrinters later returns the
            // same source.
            IList<string> printers = _printSetService.GetCurrentPrinters();
            IList<Sys_invoiceTmp> invoiceTmp = _invoiceTemService.GetAllInvoiceTem();

            // Every list is loaded before the dialog opens, so the view starts with a complete
            // snapshot of the data.
            View.InitalView(printSet, deliverys, shipTemplate, printers, printerToTem, invoiceTmp);
            View.ShowDialog();
        }
        #endregion

        #region 打印预览电子面单
        //打开物流模式打印界面
        public void StartLogisticSinglePrinter(IList<Bill_order> billOrderList)
        {
            // Single waybill preview for the given orders, handled by the lazily resolved print
            // presenter.
            OrdersPrintPresenter.StartLogisticsSingleView(billOrderList);
        }
        //电子面单中的控制买家留言留言是否显示
        public void SetBuyerMessage(bool showMessage)
        {
            // Goes through the buyer message presenter, which saves the choice through its own
            // service.
            BuyerMessagePresenter.SetBuyerMessage(showMessage);
        }
        #endregion

        #region 物流方式打印单打印
        //打开物流方式真实打印界面
        public void StartLogisticMorePrinter(IList<Bill_order> billOrderList)
        {
            // Opens the print view that handles several logistics orders at once.
            OrdersPrintPresenter.StartLogisticsPluralityView(billOrderList);
        }
        #endregion
        #region 获取打印机列表
        public IList<string> GetPrinters()
        {
            return _printSetService.GetCurrentPrinters();
        }
        #endregion

        public IList<Sys_shipTemplate> GetUserShipTemplate()
        {
            return _shipTemplateService.GetAllShipTemplate();
        }
        public void SaveShipTemplate(IList<Sys_shipTemplate> listShipTemplate)
        {
            // The whole list is handed to the service in one call; this presenter does no checking
            // of its own.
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
            // Only the address id is passed; the service marks that address as the default.
            _manageDeleveryService.SetDefult(deliverId);
        }
        #endregion

    }
}
