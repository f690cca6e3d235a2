// The presenters of this tool's print choices (no part of this tool holds them; the print dialogs, ShipTmpAndLogisticNoPresenter (part 151) and
// the order list call them), written after the Kuaishou and C2M tools' (parts 222, 230) with the members their callers use:
// ChooseSalerPresenter (发货人), ChoosePrinterAndTmpPresenter (发货单打印机与模板), PrintSetPresenter (打印设置), EncryptAndDecryptDataPresenter.
using System.Collections.Generic;
using DevExpress.XtraEditors;
using DalreTro.Response;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.IxvonexOrderPrint.DbEntity;
using jalrero.IxvonexOrderPrint.IPresenter;
using jalrero.IxvonexOrderPrint.IService;
using jalrero.IxvonexOrderPrint.View;
using Renrafen.ToolBox.Common;

namespace jalrero.IxvonexOrderPrint.Presenter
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
            ObjectGetter.GetPresenter<IManageDeleveryPresenter>().Start();
            View.InitalView(_manageDeleveryService.GetBillDeliveryAddressesList(), _chooseSalerService.GetDefaultAddress());
        }
    }

    public class ChoosePrinterAndTmpPresenter : IChoosePrinterAndTmpPresenter, IPresenterBase
    {
        private readonly IChoosePrinterAndTmpService _choosePrinterAndTmpService;
        private readonly IPrintSetService _printSetService;
        private readonly IUserConfigService _userConfigService;
        private Bill_printSet _billPrintSet;

        public ChoosePrinterAndTmpPresenter(IChoosePrinterAndTmpService choosePrinterAndTmpService, IUserConfigService userConfigService, IPrintSetService printSetService)
        {
            _choosePrinterAndTmpService = choosePrinterAndTmpService;
            _userConfigService = userConfigService;
            _printSetService = printSetService;
        }

        private ChoosePrinterAndTmpView View { get; set; }

        public void Start(XtraUserControl choosePrinterAndTmpView)
        {
            View = choosePrinterAndTmpView as ChoosePrinterAndTmpView;
            if (View != null)
            {
                View.Presenter = this;
                _billPrintSet = _printSetService.GetPrintSet();
                View.InitialView(_billPrintSet, _printSetService.GetCurrentPrinters(), _choosePrinterAndTmpService.GetAllSysInvoiceTmp());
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
            return _userConfigService.GetUserConfig("AppConfig", "Basic", "DeliverPrintNo", "000000000");
        }

        public void SaveLastDeliverPrintNo(string lastDeliverPrintNo)
        {
            _userConfigService.SetUserConfig("AppConfig", "Basic", "DeliverPrintNo", lastDeliverPrintNo);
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
            if (isUpdate)
            {
                _choosePrinterAndTmpService.UpdateOrders(orders);
                if (_billPrintSet != null)
                {
                    _billPrintSet.Invoicetmpprinter = Printer;
                    _billPrintSet.Defaultinvoicetmpid = View.InvoiceTmpId;
                    _printSetService.SavePrintSet(_billPrintSet);
                }
            }
            return isUnit ? View.UniteOrderLogisticNo(orders) : View.SeperateOrderLogisticNo(orders);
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

        public IList<string> GetPrinters()
        {
            return _printSetService.GetCurrentPrinters();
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
            _manageDeleveryService.SetDefult(deliverId);
        }
    }

    public class EncryptAndDecryptDataPresenter : IEncryptAndDecryptDataPresenter, IPresenterBase
    {
        private readonly IEncryptAndDecryptDataService _service;

        public EncryptAndDecryptDataPresenter(IEncryptAndDecryptDataService service)
        {
            _service = service;
        }

        public bool GetOneOrderDecrypt(Bill_order order, ref string erroMsg)
        {
            return _service.GetOneOrderDecrypt(order, ref erroMsg);
        }

        public List<SoldOrderIdMergeDetail> GetMergeOrder(IList<Bill_order> listOrder, int shopId)
        {
            return _service.GetMergeOrder(listOrder, shopId);
        }
    }
}
