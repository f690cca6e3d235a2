// The constructors of this tool's print services (parts of OrdersPrintLogisticsSingleService and GetGoodsPrintService, part 055, that no part
// holds): each is handed its dao and base print service and makes its report, whose records its Report_FetchRecord fills, as the Kuaishou
// tool's own (part 109) and the Vipshop tool's written ones.
using grproLib;
using Jalrero.OrderCommon.DzmdInfo.IService;
using jalrero.MDOrderPrint.IDao;
using jalrero.MDOrderPrint.IService;

namespace jalrero.MDOrderPrint.Service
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

    public partial class GetGoodsPrintService
    {
        public GetGoodsPrintService(IGetGoodsPrintBaseService getGoodsPrintBaseService)
        {
            _getGoodsPrintBaseService = getGoodsPrintBaseService;
            Report = new GridppReport();
            Report.FetchRecord += Report_FetchRecord;
        }
    }
}
