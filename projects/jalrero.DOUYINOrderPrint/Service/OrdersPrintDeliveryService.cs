// OrdersPrintDeliveryService: the print of delivery notes (发货单); no part of this tool holds it, written after the Kuaishou tool's (part 109):
// the orders are handed to part 143's PrintDeleverBaseService, which fills the report's rows and prints it on the template of that name.
using System.Collections.Generic;
using grproLib;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.DOUYINOrderPrint.Service
{
    public class OrdersPrintDeliveryService : IOrdersPrintDeliveryService, IServiceBase
    {
        private readonly GridppReport Report;
        private readonly IPrintDeleverBaseService _printDeleverBaseService;
        private Dictionary<string, IList<Bill_order>> _dicPrintNoAndOrderList;

        public OrdersPrintDeliveryService(IPrintDeleverBaseService printDeleverBaseService)
        {
            _printDeleverBaseService = printDeleverBaseService;
            Report = new GridppReport();
            Report.FetchRecord += () => _printDeleverBaseService.ReportFetchRecord(Report, _dicPrintNoAndOrderList);
        }

        public void DeliveryPrinted(Dictionary<string, IList<Bill_order>> dicPrintNoAndOrderList, string txtPrinter, string tempName)
        {
            _dicPrintNoAndOrderList = dicPrintNoAndOrderList;
            _printDeleverBaseService.Print(Report, txtPrinter, tempName);
        }
    }
}
