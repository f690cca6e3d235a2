// The half of OrdersPrintLogisticsSingleService (part 146) that no part holds: its constructor (the dao, the express-slip print service
// and the cloud print service it is handed, the report whose record fetch it answers), as the PDD-factory tool's service (part 102) holds it.
using grproLib;
using jalrero.PDDOrderPrint.IDao;
using jalrero.PDDOrderPrint.IService;
using Jalrero.OrderCommon.DzmdInfo.IService;

namespace jalrero.PDDOrderPrint.Service
{
    public partial class OrdersPrintLogisticsSingleService
    {
        public OrdersPrintLogisticsSingleService(IOrdersPrintDao ordersPrintDao, IPrintLogisticsBaseService printLogisticsBaseService, ICaiNiaoPrintSetService caiNiaoPrintSetService)
        {
            _ordersPrintDao = ordersPrintDao;
            _printLogisticsBaseService = printLogisticsBaseService;
            _caiNiaoPrintSetService = caiNiaoPrintSetService;
            Report = new GridppReport();
            Report.FetchRecord += Report_FetchRecord;
        }
    }
}
