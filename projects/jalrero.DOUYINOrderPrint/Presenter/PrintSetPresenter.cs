/*
 * Drives the print settings dialog and passes its requests on to services and other presenters.
 * The constructor receives the services together with the delivery and invoice template
 * presenters; the shop, buyer message and order print presenters are resolved through ObjectGetter
 * on first use and then cached. Start gathers the saved print set, senders, shipping templates,
 * printer-to-template links, installed printers and invoice templates, gives them to the view and
 * shows it modally. Each of the other methods forwards one call, so the view can read and save
 * data without holding the services itself.
 */
using Renrafen.ToolBox.Common;

using System.Collections.Generic;

using jalrero.DOUYINOrderPrint.IPresenter;
using jalrero.DOUYINOrderPrint.IService;
using jalrero.DOUYINOrderPrint.View;
using jalrero.DOUYINOrderPrint.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Presenter;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;

namespace jalrero.DOUYINOrderPrint.Presenter
{
    public class PrintSetPresenter : IPrintSetPresenter
    {

        private IPrintSetService _printSetService;
        private IManageDeleveryService _manageDeleveryService;
        private IShipTemplateService _shipTemplateService;
        private IInvoiceTemService _invoiceTemService;
        private IManageDeleveryPresenter _manageDeleveryPresenter;
        private IInvoiceTemplateManagePresenter _invoiceTmpPresenter;
        private IBuyerMessagePresenter _buyerMessagePresenter;
        private IOrdersPrintPresenter _ordersPrintPresenter;

        /// <summary>
        /// Backing field for SetShopPresenter, which fills it on first access and reuses it
        /// afterwards.
        /// </summary>
        public ISetShopPresenter _setShopPresenter;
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
        /// _buyerMessagePresenter and _ordersPrintPresenter are not injected here and stay null
        /// until their properties are first read.
        /// </summary>
        public PrintSetPresenter(IPrintSetService printSetService, IManageDeleveryService manageDeleveryService, IShipTemplateService shipTemplateService, IInvoiceTemService invoiceTemService, IManageDeleveryPresenter manageDeleveryPresenter, IInvoiceTemplateManagePresenter invoiceTmpPresenter)
        {
            _printSetService = printSetService;
            _manageDeleveryService = manageDeleveryService;
            _invoiceTemService = invoiceTemService;
            _manageDeleveryPresenter = manageDeleveryPresenter;
            _invoiceTmpPresenter = invoiceTmpPresenter;
            _shipTemplateService = shipTemplateService;
        }

        private PrintSetView _printSetView;

        /// <summary>
        /// The view is built once and reused, wired to this presenter and to the injected delivery
        /// and invoice presenters, so each Start call sets up the same instance again.
        /// </summary>
        public PrintSetView View
        {
            get
            {
                if (_printSetView == null)
                {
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

        public void Start()
        {
            //1当前用户保存的所有配置
            Bill_printSet printSeting = _printSetService.GetPrintSet();
            //2当前用户所有发货人
            var listDelivers = _manageDeleveryService.GetBillDeliveryAddressesList();
            //4打印机模板
            var listShipTemplate = _shipTemplateService.GetAllShipTemplate(true);
            // Links between printers and templates, loaded so the view can show and edit which
            // printer goes with which template.
            var listPrinterToTmp = _shipTemplateService.GetPrinterToTem();
            //5获取当前打印机
            IList<string> listPrinters = _printSetService.GetCurrentPrinters();
            //6发票模板
            var listInvoiceTem = _invoiceTemService.GetAllInvoiceTem();
            //视图初始化绑定模型

            this.View.InitalView(printSeting, listDelivers, listShipTemplate, listPrinters, listPrinterToTmp, listInvoiceTem);
            // All six lists are bound by InitalView before the dialog opens; ShowDialog blocks
            // until the user closes it.
            this.View.ShowDialog();
        }

        /// <summary>
        /// 物流打印单个快递模板
        /// </summary>
        /// <param name="billOrderList"></param>
        public void StartLogisticSinglePrinter(IList<DbEntity.Bill_order> billOrderList)
        {
            // Forwards to the order print presenter, which is resolved on first use.
            OrdersPrintPresenter.StartLogisticsSingleView(billOrderList);
        }

        /// <summary>
        /// 设置买家信息显示
        /// </summary>
        /// <param name="showMessage"></param>
        public void SetBuyerMessage(bool showMessage)
        {
            BuyerMessagePresenter.SetBuyerMessage(showMessage);
        }

        /// <summary>
        /// 物流打印多模板
        /// </summary>
        /// <param name="billOrderList"></param>
        public void StartLogisticMorePrinter(IList<DbEntity.Bill_order> billOrderList)
        {
            OrdersPrintPresenter.StartLogisticsPluralityView(billOrderList);
        }

        /// <summary>
        /// 获取系统打印机列表
        /// </summary>
        /// <returns></returns>
        public IList<string> GetPrinters()
        {
            return _printSetService.GetCurrentPrinters();
        }


        /// <summary>
        /// 获取物流发货模板
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shipTemplate> GetUserShipTemplate()
        {
            // Uses the parameterless overload, while Start passes true.
            return _shipTemplateService.GetAllShipTemplate();
        }

        /// <summary>
        /// 保存物流发货模板
        /// </summary>
        /// <returns></returns>
        public void SaveShipTemplate(IList<Sys_shipTemplate> listShipTemplate)
        {
            _shipTemplateService.SaveShipTemplate(listShipTemplate);
        }

        /// <summary>
        /// 获取发货人
        /// </summary>
        /// <returns></returns>
        public IList<Bill_deliveryAddress> GetDelivers()
        {
            return _manageDeleveryService.GetBillDeliveryAddressesList();
        }

        /// <summary>
        /// 保存快递模板和打印机对应
        /// </summary>
        /// <returns></returns>
        public void SavePrinterToTmp(IList<Bill_printerToTemplate> listPrinterToTmp)
        {
            _shipTemplateService.SavePrinterToTmp(listPrinterToTmp);
        }

        /// <summary>
        /// 获取已经配置的同时显示的打印机
        /// </summary>
        /// <returns></returns>
        public IList<Bill_printerToTemplate> GetAllPrinterToTmp()
        {
            return _shipTemplateService.GetAllPrinterToTmps();
        }

        /// <summary>
        /// 保存便捷菜单设置
        /// </summary>
        /// <param name="entity"></param>
        public void SavePrintSet(Bill_printSet entity)
        {
            _printSetService.SavePrintSet(entity);
        }

        /// <summary>
        /// 保存默认的模板
        /// </summary>
        /// <param name="deliverId"></param>
        public void SaveDefaultDeliver(int deliverId)
        {
            //保存默认发货人
            _manageDeleveryService.SetDefult(deliverId);
        }

        /// <summary>
        /// 显示沙箱配置
        /// </summary>
        public void ShowSetShopView()
        {
            // These three calls all go through the shop presenter, which is resolved on first use.
            SetShopPresenter.Start();
        }

        /// <summary>
        /// 展示拼多多开发配置
        /// </summary>
        public void ShowPddSetShopView()
        {
            SetShopPresenter.ShowPddView();
        }

        /// <summary>
        /// 展示抖音小店开发配置
        /// </summary>
        public void ShowMELLEDORSetShopView()
        {
            SetShopPresenter.ShowMELLEDORView();
        }
       
    }
}
