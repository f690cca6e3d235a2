// IColumnShowsSetDao: the dao interface of ColumnShowsSetDao, written from it (no part holds it).
using System.Collections.Generic;
using jalrero.DYDDOrderPrint.DbEntity;

namespace jalrero.DYDDOrderPrint.IDao
{
    public interface IColumnShowsSetDao
    {
        IList<Bill_grid> GetBillGrids();
        IList<Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns);
        void InsertOrUpdateOrDelete(IList<Bill_gridColumn> billGridColumns, string gridcode);
        void UpdateBillColumn(Bill_column column);
    }
}
