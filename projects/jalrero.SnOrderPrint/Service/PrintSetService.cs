// PrintSetService: the print settings that the order list's print buttons read (no Suning part holds it), after the KS tool's (part 109),
// with the member the order list calls.
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;
using jalrero.SnOrderPrint.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.SnOrderPrint.Service
{
    public class PrintSetService : IPrintSetService, IServiceBase
    {
        private readonly IPrintSetDao _dao;

        public PrintSetService(IPrintSetDao dao)
        {
            _dao = dao;
        }

        public Bill_printSet GetPrintSet()
        {
            return _dao.GetPrintSet();
        }
    }
}
