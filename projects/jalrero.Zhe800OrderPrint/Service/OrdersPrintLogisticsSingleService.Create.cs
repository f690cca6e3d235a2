// The constructor of OrdersPrintLogisticsSingleService (part 095 holds the rest of the class but none, so its dao, print service and e-waybill
// print service stayed unset and its report was neither made nor filled), after the Kuaishou tool's (part 109): it takes them and makes the
// report that fetches its records through Report_FetchRecord.
using grproLib;
using Jalrero.OrderCommon.DzmdInfo.IService;
using jalrero.Zhe800OrderPrint.IDao;
using jalrero.Zhe800OrderPrint.IService;

namespace jalrero.Zhe800OrderPrint.Service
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
