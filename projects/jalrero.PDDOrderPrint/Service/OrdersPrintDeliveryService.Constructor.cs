// The half of OrdersPrintDeliveryService (part 146) that no part holds: its constructor (the dao and the delivery-note print service it is
// handed, the report whose record fetch it answers), as the Kuaishou and PDD-factory tools' services of the same name hold it.
using grproLib;
using jalrero.PDDOrderPrint.IDao;
using jalrero.PDDOrderPrint.IService;

namespace jalrero.PDDOrderPrint.Service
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
