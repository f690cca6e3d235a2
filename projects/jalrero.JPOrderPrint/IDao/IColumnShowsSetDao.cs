// IColumnShowsSetDao: the dao interface of ColumnShowsSetDao, written from it and its caller ColumnShowsSetService (no part of this tool holds it).
using System.Collections.Generic;
using jalrero.JPOrderPrint.DbEntity;

namespace jalrero.JPOrderPrint.IDao
{
    public interface IColumnShowsSetDao
    {
        IList<Bill_grid> GetBillGrids();
        IList<Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns);
        void InsertOrUpdateOrDelete(IList<Bill_gridColumn> billGridColumns, string gridcode);
    }
}
