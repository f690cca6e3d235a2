// The constructor of GetGoodsPrintService (part 070), which no part holds: it is handed its base print service and makes its report, whose
// records its Report_FetchRecord fills, as the other order tools' written ones (projects/jalrero.VPHOrderPrint).
using grproLib;
using jalrero.OrderSaleQuery.IService;

namespace jalrero.OrderSaleQuery.Service
{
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
