// The constructor of this tool's GetGoodsPrintService (part 109 holds its fields and calls, no part its constructor): it is handed its base
// print service and makes its report, whose records its Report_FetchRecord fills, after the CCJ tool's (projects/jalrero.CCJOrderPrint/Service).
using grproLib;
using jalrero.KSOrderPrint.IService;

namespace jalrero.KSOrderPrint.Service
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
