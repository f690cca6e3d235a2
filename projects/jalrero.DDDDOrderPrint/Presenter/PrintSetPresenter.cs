// PrintSetPresenter: the print settings (打印设置: the printers and default templates the print dialogs start with), kept through this tool's
// PrintSetService; no part of this tool holds it (the other order tools' copies hand a 1500-line view), written in its plainest form.
using System.Collections.Generic;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.IPresenter;
using jalrero.DDDDOrderPrint.IService;
using jalrero.DDDDOrderPrint.View;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp.IService;

namespace jalrero.DDDDOrderPrint.Presenter
{
    public class PrintSetPresenter : IPrintSetPresenter
    {
        private readonly IPrintSetService _printSetService;
        private readonly IShipTemplateService _shipTemplateService;
        private readonly IInvoiceTemService _invoiceTemService;

        public PrintSetPresenter(IPrintSetService printSetService, IShipTemplateService shipTemplateService, IInvoiceTemService invoiceTemService)
        {
            _printSetService = printSetService;
            _shipTemplateService = shipTemplateService;
            _invoiceTemService = invoiceTemService;
        }

        public void Start()
        {
            using (PrintSetView view = new PrintSetView())
            {
                view.Presenter = this;
                view.BindView(_printSetService.GetPrintSet() ?? new Bill_printSet(), _printSetService.GetCurrentPrinters(),
                    _shipTemplateService.GetAllShipTemplate(true), _invoiceTemService.GetAllInvoiceTem() ?? new List<Sys_invoiceTmp>());
                view.ShowDialog();
            }
        }

        public void Save(Bill_printSet printSet)
        {
            _printSetService.SavePrintSet(printSet);
        }
    }
}
