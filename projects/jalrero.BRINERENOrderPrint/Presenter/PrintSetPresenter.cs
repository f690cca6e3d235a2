/*
 * Runs the print settings dialog and forwards its actions to services and other presenters. The
 * constructor receives the services and the delivery and invoice template presenters, while the
 * shop, buyer message and order print presenters are fetched from ObjectGetter on first use and
 * then reused. Start loads the print set, delivery addresses, ship templates, printer bindings,
 * installed printers and invoice templates, fills the lazily built view with them and shows it
 * modally. The view is given this presenter, and the remaining methods pass straight through to a
 * service or presenter.
 */
using System.Collections.Generic;



using jalrero.BRINERENOrderPrint.IPresenter;
using jalrero.BRINERENOrderPrint.View;
using Renrafen.ToolBox.Common;
using jalrero.BRINERENOrderPrint.IService;
using jalrero.BRINERENOrderPrint.DbEntity;
using jalrero.Tool;
using Jalrero.OrderCommon.Common.ObjectExtension;

namespace jalrero.BRINERENOrderPrint.Presenter
{
    /// <summary>
    /// 打印设置控制器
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
        /// <summary>
        /// This field is public, so a value assigned from outside is used as it is and the lookup
        /// in SetShopPresenter never runs.
        /// </summary>
        public Jalrero.OrderCommon.DzmdInfo.IPresenter.ISetShopPresenter _setShopPresenter;
        private PrintSetView _printSetView;
        private IOrdersPrintPresenter _ordersPrintPresenter;
        /// <summary>
        /// Each lazy property asks ObjectGetter only while its field is null, so the first instance
        /// returned is kept for the life of this presenter.
        /// </summary>
        public Jalrero.OrderCommon.DzmdInfo.IPresenter.ISetShopPresenter SetShopPresenter
        {
            get
            {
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
        /// <summary>
        /// The form is built once and wired with this presenter and the two injected presenters, so
        /// repeated Start calls reuse the same form.
        /// </summary>
        public PrintSetView View
        {
            get
            {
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
        /// The six dependencies are stored as given, with no null checks.
        /// </summary>
        public PrintSetPresenter(IPrintSetService printSetService,
            IManageDeleveryService manageDeleveryService,
            IShipTemplateService shipTemplateService,
            IInvoiceTemService invoiceTemService,
             IManageDeleveryPresenter manageDeleveryPresenter,
             IInvoiceTemplateManagePresenter invoiceTmpPresenter)
        {
            this._printSetService = printSetService;
            this._manageDeleveryService = manageDeleveryService;
            this._invoiceTemService = invoiceTemService;
            this._manageDeleveryPresenter = manageDeleveryPresenter;
            this._invoiceTmpPresenter = invoiceTmpPresenter;
            this._shipTemplateService = shipTemplateService;
        }

        /// <summary>
        /// 打印设置启动方法
        /// </summary>
        public void Start()
        {
            // Every list is reloaded on each Start, so the dialog shows what the services return
            // at the moment it opens.
            Bill_printSet entity = _printSetService.GetPrintSet();
            IList<Bill_deliveryAddress> billDeliverys = _manageDeleveryService.GetBillDeliveryAddressesList();
            // true is passed here to GetAllShipTemplate, whereas GetUserShipTemplate passes null.
            IList<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate> shipTemplates = _shipTemplateService.GetAllShipTemplate(true);
            IList<Jalrero.OrderCommon.Common.DbEntity.Bill_printerToTemplate> printerToTmps = _shipTemplateService.GetPrinterToTem();
            IList<string> printerList = _printSetService.GetCurrentPrinters();
            IList<Jalrero.OrderCommon.Common.DbEntity.Sys_invoiceTmp> InvoceTmpList = _invoiceTemService.GetAllInvoiceTem();
            View.InitalView(entity, billDeliverys, shipTemplates, printerList, printerToTmps, InvoceTmpList);

            // ShowDialog blocks until the user closes the dialog.
            View.ShowDialog();
        }


        /// <summary>
        /// 单物流单打印
        /// </summary>
        /// <param name="billOrderList"></param>
        public void StartLogisticSinglePrinter(IList<jalrero.BRINERENOrderPrint.DbEntity.Bill_order> billOrderList)
        {

            // Single and multiple logistics printing both go to the lazily fetched order print
            // presenter.
            OrdersPrintPresenter.StartLogisticsSingleView(billOrderList);

        }



        /// <summary>
        /// 物流订单是否显示留言
        /// </summary>
        /// <param name="showMessage"></param>
        public void SetBuyerMessage(bool showMessage)
        {
            BuyerMessagePresenter.SetBuyerMessage(showMessage);
        }


        /// <summary>
        /// 物流订单打印
        /// </summary>
        /// <param name="billOrderList"></param>
        public void StartLogisticMorePrinter(IList<jalrero.BRINERENOrderPrint.DbEntity.Bill_order> billOrderList)
        {
            OrdersPrintPresenter.StartLogisticsPluralityView(billOrderList);
        }


        /// <summary>
        /// 获取打印机
        /// </summary>
        /// <returns></returns>
        public IList<string> GetPrinters()
        {
            IList<string> prts = new List<string>();
            // The empty list is replaced at once, so the result is exactly what the service
            // returns.
            prts = _printSetService.GetCurrentPrinters();
            return prts;
        }

        /// <summary>
        /// 获取用户的所有快递模板
        /// </summary>
        /// <returns></returns>
        public IList<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate> GetUserShipTemplate()
        {
            // Same service call as in Start, but with null instead of true.
            return _shipTemplateService.GetAllShipTemplate(null);
        }

        /// <summary>
        /// 保存快递模板信息
        /// </summary>
        /// <param name="listShipTemplate"></param>
        public void SaveShipTemplate(IList<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate> listShipTemplate)
        {
            _shipTemplateService.SaveShipTemplate(listShipTemplate);
        }

        /// <summary>
        /// 获取发货人相关信息
        /// </summary>
        /// <returns></returns>
        public IList<Bill_deliveryAddress> GetDelivers()
        {
            return _manageDeleveryService.GetBillDeliveryAddressesList();
        }

        /// <summary>
        /// 保存打印机与模板
        /// </summary>
        /// <param name="listPrinterToTmp"></param>
        public void SavePrinterToTmp(IList<Jalrero.OrderCommon.Common.DbEntity.Bill_printerToTemplate> listPrinterToTmp)
        {
            _shipTemplateService.SavePrinterToTmp(listPrinterToTmp);
        }

        /// <summary>
        /// 获取所有已关联的 店铺打印机与绑定模板
        /// </summary>
        /// <returns></returns>
        public IList<Jalrero.OrderCommon.Common.DbEntity.Bill_printerToTemplate> GetAllPrinterToTmp()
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
            // Marks the address with this id as the default through the delivery service.
            _manageDeleveryService.SetDefult(deliverId);
        }

        /// <summary>
        /// 进入设置店铺页面
        /// </summary>
        public void ShowSetShopView()
        {
            // Both shop settings entries go through the lazily fetched shop presenter; this one
            // calls its Start.
            SetShopPresenter.Start();
        }
        /// <summary>
        /// 进入设置电商设置页面
        /// </summary>
        public void ShowMELLEDORSetShopView()
        {
            // Opens the presenter's separate MELLEDOR page instead of its main view.
            SetShopPresenter.ShowMELLEDORView();
        }

    }
}
