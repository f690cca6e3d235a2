// The constructor of this tool's GetGoodsPrintService (part 189 holds its fields and calls, no part its constructor): it is handed its base
// print service and makes its report, whose records its Report_FetchRecord fills, as the Kuaishou tool's (projects/jalrero.KSOrderPrint/Service/GetGoodsPrintService.Constructor.cs).
using grproLib;
using jalrero.YZOrderPrint.IService;

namespace jalrero.YZOrderPrint.Service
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
