// The constructor of OrdersPrintDeliveryService (part 138 holds the rest of the class but none, so its dao and print service stayed unset and
// its report was neither made nor filled), after the Zhe800 tool's express-slip service: it takes them and makes the report that fetches its
// records through Report_FetchRecord.
using grproLib;
using jalrero.SelveFenOrderPrint.IDao;
using jalrero.SelveFenOrderPrint.IService;

namespace jalrero.SelveFenOrderPrint.Service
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
