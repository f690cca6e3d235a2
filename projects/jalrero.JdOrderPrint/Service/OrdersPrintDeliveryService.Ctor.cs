// OrdersPrintDeliveryService's constructor, which its part (175) lacks: it takes its dao and print service and wires the report's
// record callback, as the Kuaishou tool's service of the same name (part 109) does.
using grproLib;
using jalrero.JdOrderPrint.IDao;
using jalrero.JdOrderPrint.IService;

namespace jalrero.JdOrderPrint.Service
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
