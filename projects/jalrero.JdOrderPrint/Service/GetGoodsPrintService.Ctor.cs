// GetGoodsPrintService's constructor, which its part (175) lacks: it takes the bill-of-loading print service and wires the report's
// record callback, as the other order tools' services of the same name do.
using grproLib;
using jalrero.JdOrderPrint.IService;

namespace jalrero.JdOrderPrint.Service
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
