// The presenters of this tool's print choices (no part of this tool holds them; the print dialogs, the print presenter and the order list
// call them), written after the 1688 tool's (projects/jalrero.IxvonexOrderPrint, after the Kuaishou and C2M tools', parts 222, 230 and 151)
// with the members their callers use, over this tool's services of part 252: ChooseSalerPresenter (发货人: the senders, the shop's default
// sender of ChooseDiffPeopleService), ChoosePrinterAndTmpPresenter (发货单打印机与模板: InvoiceTmpService, PrintSetService),
// ShipTmpAndLogisticNoPresenter (快递单模板与运单号: ShipTemplateService, PrintSetService) and PrintSetPresenter (打印设置).
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using jalrero.DDOrderPrint.DbEntity;
using jalrero.DDOrderPrint.IPresenter;
using jalrero.DDOrderPrint.IService;
using jalrero.DDOrderPrint.View;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.DDOrderPrint.Presenter
{
    public class ChooseSalerPresenter : IChooseSalerPresenter, IPresenterBase
    {
        private readonly IOrderListService _orderListService;
        private readonly IChooseDiffPeopleService _chooseDiffPeopleService;
        private IList<int> _shopIds = new List<int>();

        public ChooseSalerPresenter(IOrderListService orderListService, IChooseDiffPeopleService chooseDiffPeopleService)
        {
            _orderListService = orderListService;
            _chooseDiffPeopleService = chooseDiffPeopleService;
        }

        private ChooseSalerView View { get; set; }

        public void Start(XtraUserControl chooseSalerView, IList<int> shopIdList)
        {
            View = chooseSalerView as ChooseSalerView;
            _shopIds = shopIdList ?? new List<int>();
            if (View != null)
            {
                View.Presenter = this;
                BindView();
            }
        }

        /// <summary>
        /// 发货人：预选订单网店的默认发货人（只有一个网店时），否则预选默认的发货人
        /// </summary>
        private void BindView()
        {
            IList<Bill_deliveryAddress> addresses = _orderListService.GetDeliveryAddresses();
            Bill_deliveryAddress defaultAddress = _shopIds.Count == 1 ? _chooseDiffPeopleService.GetDefaultAddressByShopId(_shopIds[0]) : null;
            View.InitalView(addresses, defaultAddress ?? addresses.FirstOrDefault(a => a.Isdefault));
        }

        /// <summary>
        /// 给订单记下所选发货人；isSave 时存入订单
        /// </summary>
        public IList<Bill_order> SaveOrder(IList<Bill_order> orderList, bool isSave)
        {
            IList<Bill_order> billOrders = View != null ? View.GetOrder(orderList) : orderList;
            if (isSave)
            {
                _orderListService.UpdateOrders(billOrders);
            }
            return billOrders;
        }

        public string Check()
        {
            return View != null ? View.Check() : string.Empty;
        }

        /// <summary>
        /// 管理发货人，之后刷新发货人列表
        /// </summary>
        public void OnChooseDeliver()
        {
            ObjectGetter.GetPresenter<IManageDeleveryPresenter>().Start();
            BindView();
        }
    }

    public class ChoosePrinterAndTmpPresenter : IChoosePrinterAndTmpPresenter, IPresenterBase
    {
        private readonly IInvoiceTemService _invoiceTemService;
        private readonly IPrintSetService _printSetService;
        private readonly IOrderListService _orderListService;
        private Bill_printSet _billPrintSet;

        public ChoosePrinterAndTmpPresenter(IInvoiceTemService invoiceTemService, IPrintSetService printSetService, IOrderListService orderListService)
        {
            _invoiceTemService = invoiceTemService;
            _printSetService = printSetService;
            _orderListService = orderListService;
        }

        private ChoosePrinterAndTmpView View { get; set; }

        public void Start(XtraUserControl choosePrinterAndTmpView)
        {
            View = choosePrinterAndTmpView as ChoosePrinterAndTmpView;
            if (View != null)
            {
                View.Presenter = this;
                _billPrintSet = _printSetService.GetPrintSet();
                View.InitialView(_billPrintSet, _printSetService.GetCurrentPrinters(), _invoiceTemService.GetAllInvoiceTem());
            }
        }

        public string Printer
        {
            get { return View != null ? View.Printer : ""; }
        }

        public string InvoiceTmp
        {
            get { return View != null ? View.InvoiceTmp : ""; }
        }

        public string GetLastDeliverPrintNo()
        {
            return ToolServer.ConfigData.GetUserConfig("AppConfig", "Basic", "DeliverPrintNo", "000000000");
        }

        public void SaveLastDeliverPrintNo(string lastDeliverPrintNo)
        {
            ToolServer.ConfigData.SetUserConfig("AppConfig", "Basic", "DeliverPrintNo", lastDeliverPrintNo);
        }

        /// <summary>
        /// 按打印单号分组订单（isUnit 时合并收货人相同的）；isUpdate 时订单记为发货单已打印，并记下打印机与模板
        /// </summary>
        public Dictionary<string, IList<Bill_order>> SaveAndUniteOrder(IList<Bill_order> orders, bool isUpdate, bool isUnit)
        {
            if (View == null)
            {
                return null;
            }
            Dictionary<string, IList<Bill_order>> result = isUnit ? View.UniteOrderLogisticNo(orders) : View.SeperateOrderLogisticNo(orders);
            if (isUpdate)
            {
                foreach (Bill_order order in orders)
                {
                    order.Isdeliveryprinted = 1;
                    order.Deliveryprinttime = System.DateTime.Now;
                }
                _orderListService.UpdateOrders(orders);
                if (_billPrintSet != null)
                {
                    _billPrintSet.Invoicetmpprinter = Printer;
                    _billPrintSet.Defaultinvoicetmpid = View.InvoiceTmpId;
                    _printSetService.SavePrintSet(_billPrintSet);
                }
            }
            return result;
        }

        public string Check()
        {
            string strMessage = "";
            if (string.IsNullOrEmpty(Printer))
            {
                strMessage += "打印机不能为空";
            }
            if (string.IsNullOrEmpty(InvoiceTmp))
            {
                strMessage += ",发货单模板不能为空";
            }
            return strMessage.Trim(',');
        }
    }

    public class ShipTmpAndLogisticNoPresenter : IShipTmpAndLogisticNoPresenter, IPresenterBase
    {
        private readonly IShipTemplateService _shipTemplateService;
        private readonly IPrintSetService _printSetService;
        private ShipTmpAndLogisticNoView _view;

        public ShipTmpAndLogisticNoPresenter(IShipTemplateService shipTemplateService, IPrintSetService printSetService)
        {
            _shipTemplateService = shipTemplateService;
            _printSetService = printSetService;
        }

        public string Printer
        {
            get { return _view != null ? _view.Printer : string.Empty; }
        }

        public Sys_shipTemplate ShipTemplate
        {
            get { return _view != null ? _view.CurrentShipTemplate : null; }
        }

        public void Start(XtraUserControl logisticNoView, bool isShowPrinter, bool isMultiPrinter, bool isShowCount)
        {
            _view = logisticNoView as ShipTmpAndLogisticNoView;
            if (_view != null)
            {
                _view.ShipTmpAndLogisticNoPresenter = this;
                _view.InitalView(isShowPrinter, isMultiPrinter, isShowCount);
            }
        }

        public Dictionary<string, IList<Bill_order>> AutoCreateLogisticNo(IList<Bill_order> listOrder, bool isUnite, bool needSaveLogisticNo, out string errors)
        {
            errors = string.Empty;
            return _view.AutoCreateLogisticNo(listOrder, isUnite, needSaveLogisticNo, ref errors);
        }

        public Dictionary<string, IList<Bill_order>> AutoSaveLogisticCompany(IList<Bill_order> listOrder, bool isUnite, bool needSaveLogisticNo, out string errors)
        {
            errors = string.Empty;
            return _view.AutoSaveLogisticCompany(listOrder, isUnite, needSaveLogisticNo, ref errors);
        }

        /// <summary>
        /// 收货人、手机、地区、地址都相同（同一网店）的订单一组
        /// </summary>
        public Dictionary<string, List<Bill_order>> UniteOrder(List<Bill_order> listOrder)
        {
            Dictionary<string, List<Bill_order>> groups = new Dictionary<string, List<Bill_order>>();
            foreach (Bill_order order in listOrder)
            {
                string key = order.Shopid + "_" + order.Receivername + "_" + order.Receivermobile + "_" + order.Receiverdistrict + "_" + order.Receiverstreetaddress;
                if (!groups.ContainsKey(key))
                {
                    groups[key] = new List<Bill_order>();
                }
                groups[key].Add(order);
            }
            return groups;
        }

        public void SavePrinterAndTmp(Bill_printSet billPrintSet)
        {
            _printSetService.SavePrintSet(billPrintSet);
        }

        public string Check()
        {
            return _view != null ? _view.Check() : "请选择快递单模板";
        }

        public bool IsDzmd(string shipCompanyname)
        {
            return _shipTemplateService.IsDzmd(shipCompanyname);
        }

        public IList<string> GetPrinters()
        {
            return _printSetService.GetCurrentPrinters();
        }

        public IList<Sys_shipTemplate> GetAllShipTemplate(bool? show)
        {
            return _shipTemplateService.GetAllShipTemplate(show);
        }

        public Bill_logisticsNo GetLogisticsNoByTemplateId(int templateId, string printer)
        {
            return _shipTemplateService.GetLogisticsNoByTemplateId(templateId, printer);
        }

        public void UpdateOrderLogisticNo(IList<Bill_order> listOrder)
        {
            _shipTemplateService.UpdateOrderLogisticNo(listOrder);
        }

        public void SaveShipTmpLogisticNo(Bill_logisticsNo bill_logisticsNo)
        {
            _shipTemplateService.SaveShipTmpLogisticNo(bill_logisticsNo);
        }

        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue)
        {
            return ToolServer.ConfigData.GetUserConfig(sectionGroup, section, configKey, defaultConfigValue);
        }

        public void SaveUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            ToolServer.ConfigData.SetUserConfig(sectionGroup, section, configKey, configValue);
        }

        public Bill_printSet GetPrintSet()
        {
            return _printSetService.GetPrintSet();
        }

        /// <summary>
        /// 电子面单设置（该模板的电子面单账号）
        /// </summary>
        public void CanDzmdManage(int id)
        {
            ObjectGetter.GetPresenter<IDzmdShipTemplatePresenter>().Start(id);
        }

        // 模板框的快递单模板管理、设置商品信息、切换网点（订单模块），打印机对应的模板与模板的偏移
        public void OnShipTemplateManage(string templateName, bool isCaiNiaoPrint)
        {
            ObjectGetter.GetPresenter<Jalrero.OrderCommon.LogisticsTmp.IPresenter.IShipTemplateManagePresenter>().Start(templateName, isCaiNiaoPrint);
        }

        public void ShowSetContent(Sys_shipTemplate template, bool isCaiNiao)
        {
            ObjectGetter.GetPresenter<Jalrero.OrderCommon.LogisticsTmp.IPresenter.IDzmdSetPrintContentPresenter>().Start(template, isCaiNiao);
        }

        public void SendGoodsAddressManage(int templateId)
        {
            ObjectGetter.GetPresenter<ISendGoodsAddressPresenter>().Start(templateId);
        }

        public IList<Bill_printerToTemplate> GetAllPrinterToTmp()
        {
            return _shipTemplateService.GetAllPrinterToTmp();
        }

        public Sys_shipTemplate GetShipTemplateById(int id)
        {
            return _shipTemplateService.GetShipTemplateById(id);
        }

        public void SaveShipTemplate(Sys_shipTemplate template)
        {
            _shipTemplateService.SaveShipTemplate(new List<Sys_shipTemplate> { template });
        }
    }

    public class PrintSetPresenter : IPrintSetPresenter, IPresenterBase
    {
        private readonly IPrintSetService _printSetService;
        private readonly IShipTemplateService _shipTemplateService;
        private readonly IInvoiceTemService _invoiceTemService;
        private readonly IOrderListService _orderListService;

        public PrintSetPresenter(IPrintSetService printSetService, IShipTemplateService shipTemplateService, IInvoiceTemService invoiceTemService, IOrderListService orderListService)
        {
            _printSetService = printSetService;
            _shipTemplateService = shipTemplateService;
            _invoiceTemService = invoiceTemService;
            _orderListService = orderListService;
        }

        /// <summary>
        /// 打印设置：快递单与发货单的打印机、默认模板、默认发货人
        /// </summary>
        public void Start()
        {
            using (PrintSetView view = new PrintSetView { Presenter = this })
            {
                view.InitalView(_printSetService.GetPrintSet(), _orderListService.GetDeliveryAddresses(), _shipTemplateService.GetAllShipTemplate(true),
                    _printSetService.GetCurrentPrinters(), _invoiceTemService.GetAllInvoiceTem());
                view.ShowDialog();
            }
        }

        public void SavePrintSet(Bill_printSet entity)
        {
            _printSetService.SavePrintSet(entity);
        }

        public void SaveDefaultDeliver(int deliverId)
        {
            _orderListService.SetDefaultDeliveryAddress(deliverId);
        }
    }
}
