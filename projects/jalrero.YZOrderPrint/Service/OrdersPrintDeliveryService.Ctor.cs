// OrdersPrintDeliveryService (constructor): the dao, report-filling base service and report that the delivery-note print service (part 189) uses;
// its own constructor (part 189) sets none of them. As the Kuaishou tool's (109_jalreroKSOrderPrintService); the container takes the longest one.
using grproLib;
using jalrero.YZOrderPrint.IDao;
using jalrero.YZOrderPrint.IService;

namespace jalrero.YZOrderPrint.Service
{
    public partial class OrdersPrintDeliveryService
    {
        public OrdersPrintDeliveryService(IOrdersPrintDao ordersPrintDao, IPrintDeleverBaseService printDeleverBaseService)
        {
            _ordersPrintDao = ordersPrintDao;
            _printDeleverBaseService = printDeleverBaseService;
            Report = new GridppReport();
            Report.FetchRecord += Report_FetchRecord;
        }
    }
}
