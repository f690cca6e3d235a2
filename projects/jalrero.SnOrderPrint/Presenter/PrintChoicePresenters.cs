// The presenters of this tool's print choices (no part of this tool holds them; the print dialogs, the print presenter and the order list call
// them), written after the Kuaishou tool's (part 222) with the members their callers use: ChooseSalerPresenter (发货人), PrintSetPresenter
// (打印设置) and ShipTmpAndLogisticNoPresenter (快递单模板、打印机与运单号).
using System.Collections.Generic;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IPresenter;
using jalrero.SnOrderPrint.IService;
using jalrero.SnOrderPrint.View;
using Renrafen.ToolBox.Common;

namespace jalrero.SnOrderPrint.Presenter
{
    public class ChooseSalerPresenter : IChooseSalerPresenter, IPresenterBase
    {
        private readonly IChooseSalerService _chooseSalerService;
        private readonly IManageDeleveryService _manageDeleveryService;

        public ChooseSalerPresenter(IChooseSalerService chooseSalerService, IManageDeleveryService manageDeleveryService)
        {
            _chooseSalerService = chooseSalerService;
            _manageDeleveryService = manageDeleveryService;
        }

        private ChooseSalerView View { get; set; }

        public void Start(XtraUserControl chooseSalerView, IList<int> shopIdList)
        {
            View = chooseSalerView as ChooseSalerView;
            if (View != null)
            {
                View.Presenter = this;
                View.InitalView(_manageDeleveryService.GetBillDeliveryAddressesList(), _chooseSalerService.GetDefaultAddress());
            }
        }

        /// <summary>
        /// 给订单记下所选发货人；isSave 时存入订单
        /// </summary>
        public IList<Bill_order> SaveOrder(IList<Bill_order> orderList, bool isSave)
        {
            IList<Bill_order> billOrders = View != null ? View.GetOrder(orderList) : orderList;
            if (isSave)
            {
                _chooseSalerService.SaveOrder(billOrders);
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
            IManageDeleveryPresenter manageDeleveryPresenter = ObjectGetter.GetPresenter<IManageDeleveryPresenter>();
            manageDeleveryPresenter.Start();
            manageDeleveryPresenter.Dispose();
            View.InitalView(_manageDeleveryService.GetBillDeliveryAddressesList(), _chooseSalerService.GetDefaultAddress());
        }
    }

    public class PrintSetPresenter : IPrintSetPresenter, IPresenterBase
    {
        private readonly IPrintSetService _printSetService;
        private readonly IManageDeleveryService _manageDeleveryService;
        private readonly IShipTemplateService _shipTemplateService;
        private readonly IChoosePrinterAndTmpService _choosePrinterAndTmpService;

        public PrintSetPresenter(IPrintSetService printSetService, IManageDeleveryService manageDeleveryService, IShipTemplateService shipTemplateService,
            IChoosePrinterAndTmpService choosePrinterAndTmpService)
        {
            _printSetService = printSetService;
            _manageDeleveryService = manageDeleveryService;
            _shipTemplateService = shipTemplateService;
            _choosePrinterAndTmpService = choosePrinterAndTmpService;
        }

        /// <summary>
        /// 打印设置：快递单与发货单的打印机、默认模板、默认发货人
        /// </summary>
        public void Start()
        {
            PrintSetView view = new PrintSetView { Presenter = this };
            view.InitalView(_printSetService.GetPrintSet(), _manageDeleveryService.GetBillDeliveryAddressesList(), _shipTemplateService.GetAllShipTemplate(true),
                _printSetService.GetCurrentPrinters(), _choosePrinterAndTmpService.GetAllSysInvoiceTmp());
            view.ShowDialog();
        }

        public void SavePrintSet(Bill_printSet entity)
        {
            _printSetService.SavePrintSet(entity);
        }

        public void SaveDefaultDeliver(int deliverId)
        {
            _manageDeleveryService.SetDefult(deliverId);
        }
    }

    public class ShipTmpAndLogisticNoPresenter : IShipTmpAndLogisticNoPresenter, IPresenterBase
    {
        private readonly IUserConfigService _userConfigservice;
        private readonly IShipTemplateService _shipTemplateService;
        private readonly IPrintSetService _printSetService;

        public ShipTmpAndLogisticNoPresenter(IUserConfigService userConfigservice, IShipTemplateService shipTemplateService, IPrintSetService printSetService)
        {
            _userConfigservice = userConfigservice;
            _shipTemplateService = shipTemplateService;
            _printSetService = printSetService;
        }

        public ShipTmpAndLogisticNoView LogisticNoView { get; set; }

        public string Printer
        {
            get { return LogisticNoView == null ? string.Empty : LogisticNoView.Printer; }
        }

        public Sys_shipTemplate ShipTemplate
        {
            get { return LogisticNoView == null ? null : LogisticNoView.CurrentShipTemplate; }
        }

        public void Start(XtraUserControl logisticNoView, bool IsShowPrinter, bool IsMultiPrinter, bool IsShowCount)
        {
            LogisticNoView = logisticNoView as ShipTmpAndLogisticNoView;
            if (LogisticNoView != null)
            {
                LogisticNoView.ShipTmpAndLogisticNoPresenter = this;
                LogisticNoView.InitalView(IsShowPrinter);
            }
        }

        /// <summary>
        /// 分组并分配运单号（见 ShipTmpAndLogisticNoView）；markPrinted 为 false 时（打印信息）保存而不记为已打印
        /// </summary>
        public Dictionary<string, IList<Bill_order>> AutoCreateLogisticNo(IList<Bill_order> listOrder, bool isUnite, bool needSaveLogisticNo, out string errors, bool markPrinted = true)
        {
            errors = string.Empty;
            return LogisticNoView.AutoCreateLogisticNo(listOrder, isUnite, needSaveLogisticNo, ref errors, markPrinted);
        }

        /// <summary>
        /// 电子面单模板：分组并记下快递公司与模板，运单号由电子面单接口给出
        /// </summary>
        public Dictionary<string, IList<Bill_order>> AutoSaveLogisticCompany(IList<Bill_order> listOrder, bool isUnite, bool needSaveLogisticNo, out string errors)
        {
            errors = string.Empty;
            return LogisticNoView.AutoSaveLogisticCompany(listOrder, isUnite, needSaveLogisticNo, ref errors);
        }

        /// <summary>
        /// 收货人相同（网店、电话、姓名、地区、地址）的订单一组
        /// </summary>
        public Dictionary<string, List<Bill_order>> UniteOrder(List<Bill_order> listOrder)
        {
            Dictionary<string, List<Bill_order>> dictLogisticOrders = new Dictionary<string, List<Bill_order>>();
            foreach (Bill_order bill in listOrder)
            {
                string phone = string.IsNullOrEmpty(bill.Receivermobile) ? bill.Receiverphone : bill.Receivermobile;
                string key = bill.Shopid + "_" + phone + "_" + bill.Receivername + "_" + bill.Receiverdistrict + "_" + bill.Receiverstreetaddress;
                if (!dictLogisticOrders.ContainsKey(key))
                {
                    dictLogisticOrders[key] = new List<Bill_order>();
                }
                dictLogisticOrders[key].Add(bill);
            }
            return dictLogisticOrders;
        }

        public void SavePrinterAndTmp(Bill_printSet billPrintSet)
        {
            _printSetService.SavePrintSet(billPrintSet);
        }

        public string Check()
        {
            return LogisticNoView == null ? string.Empty : LogisticNoView.Check();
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

        public void UpdateOrderLogisticNoByCancel(IList<Bill_order> listOrder)
        {
            _shipTemplateService.UpdateOrderLogisticNoByCancel(listOrder);
        }

        public void SaveShipTmpLogisticNo(Bill_logisticsNo bill_logisticsNo)
        {
            _shipTemplateService.SaveShipTmpLogisticNo(bill_logisticsNo);
        }

        public string GetUserConfig(string sectionGroup, string section, string configKey, string defaultConfigValue)
        {
            return _userConfigservice.GetUserConfig(sectionGroup, section, configKey, defaultConfigValue);
        }

        public void SaveUserConfig(string sectionGroup, string section, string configKey, string configValue)
        {
            _userConfigservice.SetUserConfig(sectionGroup, section, configKey, configValue);
        }

        public Bill_printSet GetPrintSet()
        {
            return _printSetService.GetPrintSet();
        }

        /// <summary>
        /// 电子面单模板的设置（订单模块的可用面单数管理）
        /// </summary>
        public void CanDzmdManage(int Id)
        {
            ObjectGetter.GetPresenter<IDzmdShipTemplatePresenter>().Start(Id);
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
}
