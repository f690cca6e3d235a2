// IColumnShowsSetService: the service interface that ColumnShowsSetPresenter calls, written from that caller after the Amazon tool's copy (no JP part holds it or an implementer).
using jalrero.JPOrderPrint.DbEntity;
using jalrero.JPOrderPrint.IDao;
using System.Collections.Generic;

namespace jalrero.JPOrderPrint.IService
{
    public interface IColumnShowsSetService
    {
        IList<Bill_grid> GetBillGrids();
        IList<Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns);
        void InsertOrUpdateOrDelete(IList<Bill_gridColumn> billGridColumns, string gridcode);
    }
}
