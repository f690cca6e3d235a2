// The presenters of the print dialogs' choosers (no part of this tool holds them; the print presenter, part 215, and the print dialogs call them),
// written after the Ixvonex tool's (projects/jalrero.IxvonexOrderPrint/Presenter/PrintChoicePresenters.cs) with the members their callers use:
// ChooseSalerPresenter (发货人), ChoosePrinterAndTmpPresenter (发货单打印机与模板).
using System.Collections.Generic;
using DevExpress.XtraEditors;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IPresenter;
using jalrero.WeldeNo.IService;
using jalrero.WeldeNo.View;
using Renrafen.ToolBox.Common;

namespace jalrero.WeldeNo.Presenter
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

        public Bill_deliveryAddress GetDefaultAddress()
        {
            return _chooseSalerService.GetDefaultAddress();
        }

        public Bill_deliveryAddress GetDeliveryAddress(int id)
        {
            return _chooseSalerService.GetDeliveryAddress(id);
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
        /// 按打印单号分组订单：每单一个（已打印过发货单的沿用），isUnit 时收货人相同的共用一个；isUpdate 时订单记为发货单已打印，并记下打印机与模板
        /// </summary>
        public Dictionary<string, IList<Bill_order>> SaveAndUniteOrder(IList<Bill_order> orders, bool isUpdate, bool isUnit)
        {
            Dictionary<string, IList<Bill_order>> result = new Dictionary<string, IList<Bill_order>>();
            Dictionary<string, string> printNoOfReceiver = new Dictionary<string, string>();
            long deliverPrintNo = Renrafen.CommonUtil.DataConvert.ToLong(GetLastDeliverPrintNo());
            foreach (Bill_order order in orders)
            {
                string receiver = order.Shopid + "_" + order.Receivername + "_" + order.Receivermobile + "_" + order.Receiverdistrict + "_" + order.Receiverstreetaddress;
                if (isUnit && printNoOfReceiver.ContainsKey(receiver))
                {
                    order.Deliveryprintno = printNoOfReceiver[receiver];
                }
                else if (string.IsNullOrEmpty(order.Deliveryprintno) || isUnit)
                {
                    deliverPrintNo++;
                    order.Deliveryprintno = string.Format("{0:d9}", deliverPrintNo);
                }
                printNoOfReceiver[receiver] = order.Deliveryprintno;
                if (!result.ContainsKey(order.Deliveryprintno))
                {
                    result[order.Deliveryprintno] = new List<Bill_order>();
                }
                result[order.Deliveryprintno].Add(order);
            }
            SaveLastDeliverPrintNo(string.Format("{0:d9}", deliverPrintNo));
            if (isUpdate)
            {
                _choosePrinterAndTmpService.UpdateOrders(orders);
                if (_billPrintSet != null && View != null)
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
                strMessage += "请选择发货单打印机，";
            }
            if (string.IsNullOrEmpty(InvoiceTmp))
            {
                strMessage += "请选择发货单模板，";
            }
            return strMessage;
        }
    }
}
