// ColumnShowsSetService: the order list's column settings (no Suning part holds it), after the KS tool's (part 109), with the member the
// order list calls (a column's width kept when the user drags it).
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;
using jalrero.SnOrderPrint.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.SnOrderPrint.Service
{
    public class ColumnShowsSetService : IColumnShowsSetService, IServiceBase
    {
        private readonly IColumnShowsSetDao _columnShowsSetDao;

        public ColumnShowsSetService(IColumnShowsSetDao columnShowsSetDao)
        {
            _columnShowsSetDao = columnShowsSetDao;
        }

        public void UpdateBillColumn(Bill_column column)
        {
            _columnShowsSetDao.UpdateBillColumn(column);
        }
    }
}
