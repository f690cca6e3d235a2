// PrintSetPresenter: the print settings (打印设置) that the order list opens before the first print; no part of this tool holds it. Written after the
// Ixvonex tool's (projects/jalrero.IxvonexOrderPrint/Presenter/PrintChoicePresenters.cs): the express-slip and delivery-note printers and default
// templates, and the default sender.
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.IPresenter;
using jalrero.YZOrderPrint.IService;
using jalrero.YZOrderPrint.View;
using IShipTemplateService = Jalrero.OrderCommon.LogisticsTmp.IService.IShipTemplateService;

namespace jalrero.YZOrderPrint.Presenter
{
    public class PrintSetPresenter : IPrintSetPresenter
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

        public void Start()
        {
            using (PrintSetView view = new PrintSetView { Presenter = this })
            {
                view.InitalView(_printSetService.GetPrintSet(), _manageDeleveryService.GetBillDeliveryAddressesList(), _shipTemplateService.GetAllShipTemplate(true),
                    _printSetService.GetCurrentPrinters(), _choosePrinterAndTmpService.GetAllSysInvoiceTmp());
                view.ShowDialog();
            }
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
}
