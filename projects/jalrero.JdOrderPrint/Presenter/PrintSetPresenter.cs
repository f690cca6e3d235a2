/*
 * Presenter behind the print settings dialog. It loads print settings, delivery addresses, ship
 * templates, printer-to-template bindings, current printers and invoice templates into the view,
 * then passes each save or lookup from the view straight to the matching service. Services and the
 * delivery and invoice template presenters come through the constructor. The shop, buyer-message
 * and order-print presenters are resolved through ObjectGetter on first use and kept. Single and
 * batch print previews are handed to the order-print presenter.
 */
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IPresenter;
using jalrero.JdOrderPrint.IService;
using jalrero.JdOrderPrint.View;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DeliveryTmp.IService;
using Jalrero.OrderCommon.DeliveryTmp.IPresenter;

namespace jalrero.JdOrderPrint.Presenter
{
    public class PrintSetPresenter : IPrintSetPresenter
    {
        private IPrintSetService _printSetService;
        private IManageDeleveryService _manageDeleveryService;
        private IShipTemplateService _shipTemplateService;
        private IInvoiceTemService _invoiceTemService;

        /// <summary>
        /// Set by the constructor and handed to the view when View first creates it.
        /// </summary>
        private IManageDeleveryPresenter _manageDeleveryPresenter;
        private IInvoiceTemplateManagePresenter _invoiceTmpPresenter;
        private IBuyerMessagePresenter _buyerMessagePresenter;
        /// <summary>
        /// This field is public, yet the SetShopPresenter property fills it lazily, so code reading
        /// the field directly sees null until the property has been used once.
        /// </summary>
        public ISetShopPresenter _setShopPresenter;

        private PrintSetView _printSetView;
        private IOrdersPrintPresenter _ordersPrintPresenter;

        public PrintSetPresenter(IPrintSetService printSetService,
            IManageDeleveryService manageDeleveryService,
            IShipTemplateService shipTemplateService,
            IInvoiceTemService invoiceTemService,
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
        /// <summary>
        /// Resolved through ObjectGetter on first read and cached, so later reads return the same
        /// instance. BuyerMessagePresenter and OrdersPrintPresenter follow the same pattern.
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


        /// <summary>
        /// The view is built once and wired back to this presenter and to the two injected
        /// presenters; later reads return that same form.
        /// </summary>
        public PrintSetView View
        {
            get
            {
                if (_printSetView == null)
                {
                    _printSetView = new PrintSetView
                    {
                        Presenter = this,
                        ManDeleveryPresenter = _manageDeleveryPresenter,
                        InvoiceTmpPresenter = _invoiceTmpPresenter,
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

        /// <summary>
        /// Gathers all data first so InitalView receives it in one call, then ShowDialog blocks
        /// until the dialog closes. Ship templates here come from GetAllShipTemplate(true), whereas
        /// GetUserShipTemplate calls the parameterless overload.
        /// </summary>
        public void Start()
        {
            Bill_printSet entity = _printSetService.GetPrintSet();
            IList<Bill_deliveryAddress> deliveryAddresses = _manageDeleveryService.GetBillDeliveryAddressesList();
            IList<Sys_shipTemplate> shipTemplates = _shipTemplateService.GetAllShipTemplate(true);
            IList<Bill_printerToTemplate> printertoTemplates = _shipTemplateService.GetPrinterToTem();
            IList<string> printers = _printSetService.GetCurrentPrinters();
            IList<Sys_invoiceTmp> allInvoiceTemList = _invoiceTemService.GetAllInvoiceTem();
            View.InitalView(entity, deliveryAddresses, shipTemplates, printers, printertoTemplates, allInvoiceTemList);
            View.ShowDialog();
        }

        #region  物流单打印
        /// <summary>
        /// 单订单打印预览
        /// </summary>
        /// <param name="billOrderList"></param>
        public void StartLogisticSinglePrinter(IList<Bill_order> billOrderList)
        {
            // Forwarded to the order-print presenter, which is resolved on first use; the batch
            // preview below does the same.
            OrdersPrintPresenter.StartLogisticsSingleView(billOrderList);
        }

        #endregion

        #region 默认留言与快递单打印
        /// <summary>
        /// 设置默认留言信息
        /// </summary>
        public void SetBuyerMessage(bool showMessage)
        {
            // Forwarded to the buyer-message presenter, which is resolved from ObjectGetter on the
            // first call.
            BuyerMessagePresenter.SetBuyerMessage(showMessage);
        }

        #region 快递单批量打印
        /// <summary>
        /// 物流单批量打印预览
        /// </summary>
        /// <param name="billOrderList"></param>
        public void StartLogisticMorePrinter(IList<Bill_order> billOrderList)
        {
            OrdersPrintPresenter.StartLogisticsPluralityView(billOrderList);
        }
        #endregion
        #endregion
        #region  获取一个物流打印机
        /// <summary>
        /// 加载打印机
        /// </summary>
        /// <returns></returns>
        public IList<string> GetPrinters()
        {
            IList<string> printers = new List<string>();
            printers = _printSetService.GetCurrentPrinters();
            return printers;
        }
        #endregion
        #region  加载物流模板
        /// <summary>
        /// 获取物流模板
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shipTemplate> GetUserShipTemplate()
        {
            return _shipTemplateService.GetAllShipTemplate();
        }
        #endregion
        #region  保存物流模板
        /// <summary>
        /// 保存物流模板
        /// </summary>
        /// <param name="listShipTemplate"></param>
        public void SaveShipTemplate(IList<Sys_shipTemplate> listShipTemplate)
        {
            _shipTemplateService.SaveShipTemplate(listShipTemplate);
        }
        #endregion

        public IList<Bill_deliveryAddress> GetDelivers()
        {
            return _manageDeleveryService.GetBillDeliveryAddressesList();
        }


        #region   保存模板与打印机绑定表
        public void SavePrinterToTmp(IList<Bill_printerToTemplate> listPrinterToTmp)
        {
            _shipTemplateService.SavePrinterToTmp(listPrinterToTmp);
        }
        public IList<Bill_printerToTemplate> GetAllPrinterToTmp()
        {
            return _shipTemplateService.GetAllPrinterToTmps();
        }
        #endregion
        #region  保存打印机设置
        /// <summary>
        /// 保存打印机设置
        /// </summary>
        /// <param name="entity"></param>
        public void SavePrintSet(Bill_printSet entity)
        {
            _printSetService.SavePrintSet(entity);
        }

        #endregion

        public void SaveDefaultDeliver(int deliverId)
        {
            // Passes the chosen delivery address id to the service, which records it as the
            // default.
            _manageDeleveryService.SetDefult(deliverId);
        }

        public void ShowSetShopView()
        {
            // Opens the shop-setting presenter's multi-store view, whereas ShowMuiltStoreView
            // below goes through the order-print presenter.
            SetShopPresenter.ShowMultiStoreView();
        }

        /// <summary>
        /// 物流公司绑定店铺
        /// </summary>
        public void ShowMuiltStoreView()
        {
            OrdersPrintPresenter.ShowMuiltStoreView();
        }
    }
}
