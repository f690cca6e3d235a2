// GetGoodsPrintService (the rest of part 231's class): its constructor, which no part holds; it takes the pick-list print base service and
// makes the report whose record fetch (Report_FetchRecord) fills it from the products being printed.
using grproLib;
using jalrero.ELMDDOrderPrint.IService;

namespace jalrero.ELMDDOrderPrint.Service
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
