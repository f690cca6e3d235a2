// PrintSetPresenter: the print settings (打印设置: the printers and default templates the print dialogs start with), kept through this tool's
// PrintSetService; no part of this tool holds it (the other order tools' copies hand a 1500-line view), written in its plainest form; with
// the members the dialog's controls of part 228 call (the default sender, 备注提示, the templates shown, the printers and their templates,
// 分配可打印店铺), each one line over this tool's services and the e-waybill module.
using System.Collections.Generic;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.IPresenter;
using jalrero.DDDDOrderPrint.IService;
using jalrero.DDDDOrderPrint.View;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.DDDDOrderPrint.Presenter
{
    public class PrintSetPresenter : IPrintSetPresenter
    {
        private readonly IPrintSetService _printSetService;
        private readonly IShipTemplateService _shipTemplateService;
        private readonly IInvoiceTemService _invoiceTemService;
        private readonly IManageDeleveryService _manageDeleveryService;
        private readonly IBuyerMessageService _buyerMessageService;

        public PrintSetPresenter(IPrintSetService printSetService, IShipTemplateService shipTemplateService, IInvoiceTemService invoiceTemService,
            IManageDeleveryService manageDeleveryService, IBuyerMessageService buyerMessageService)
        {
            _printSetService = printSetService;
            _shipTemplateService = shipTemplateService;
            _invoiceTemService = invoiceTemService;
            _manageDeleveryService = manageDeleveryService;
            _buyerMessageService = buyerMessageService;
        }

        public void Start()
        {
            using (PrintSetView view = new PrintSetView())
            {
                view.Presenter = this;
                view.ManDeleveryPresenter = ObjectGetter.GetPresenter<IManageDeleveryPresenter>();
                view.InvoiceTmpPresenter = ObjectGetter.GetPresenter<Jalrero.OrderCommon.DeliveryTmp.IPresenter.IInvoiceTemplateManagePresenter>();
                view.BindView(_printSetService.GetPrintSet() ?? new Bill_printSet(), _printSetService.GetCurrentPrinters(),
                    _shipTemplateService.GetAllShipTemplate(true), _invoiceTemService.GetAllInvoiceTem() ?? new List<Sys_invoiceTmp>());
                view.BindDelivers(GetDelivers(), _shipTemplateService.GetAllPrinterToTmps());
                view.ShowDialog();
            }
        }

        public void Save(Bill_printSet printSet)
        {
            _printSetService.SavePrintSet(printSet);
        }

        public IList<Bill_deliveryAddress> GetDelivers()
        {
            return _manageDeleveryService.GetBillDeliveryAddressesList();
        }

        public void SaveDefaultDeliver(int deliverId)
        {
            _manageDeleveryService.SetDefult(deliverId);
        }

        public void SetBuyerMessage(bool showMessage)
        {
            _buyerMessageService.SetBuyerMessage(showMessage);
        }

        public IList<Sys_shipTemplate> GetUserShipTemplate()
        {
            return _shipTemplateService.GetAllShipTemplate(null);
        }

        public void SaveShipTemplate(IList<Sys_shipTemplate> listShipTemplate)
        {
            _shipTemplateService.SaveShipTemplate(listShipTemplate);
        }

        public IList<string> GetPrinters()
        {
            return _printSetService.GetCurrentPrinters();
        }

        public IList<Bill_printerToTemplate> GetAllPrinterToTmp()
        {
            return _shipTemplateService.GetAllPrinterToTmps();
        }

        public void SavePrinterToTmp(IList<Bill_printerToTemplate> listPrinterToTmp)
        {
            _shipTemplateService.SavePrinterToTmp(listPrinterToTmp);
        }

        public void ShowSetShopView()
        {
            ObjectGetter.GetPresenter<Jalrero.OrderCommon.DzmdInfo.IPresenter.ISetShopPresenter>().Start();
        }
    }
}
