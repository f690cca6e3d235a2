// OrdersPrintDeliveryService's constructor: part 130 holds the class without one (its fields were never set, and 立即打印 of the
// delivery note failed on the empty print service); written after the 1688 order tool's constructor
// (projects/jalrero.IxvonexOrderPrint/Service/OrdersPrintDeliveryService.cs), the same as the Taobao tool's.
using grproLib;
using jalrero.AliC2MOrderPrint.IDao;
using jalrero.AliC2MOrderPrint.IService;

namespace jalrero.AliC2MOrderPrint.Service
{
    public partial class OrdersPrintDeliveryService
    {
        public OrdersPrintDeliveryService(IOrdersPrintDao ordersPrintDao, IPrintDeleverBaseService printDeleverBaseService)
        {
            _ordersPrintDao = ordersPrintDao;
            _printDeleverBaseService = printDeleverBaseService;
            Report = new GridppReport();
            // The report pulls its records from the batches the last print call stored.
            Report.FetchRecord += Report_FetchRecord;
        }
    }
}
