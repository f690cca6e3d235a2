// IColumnShowsSetService: the grid column settings service that OrderListPresenter takes (it saves a column's width or order) and
// ColumnShowsSetPresenter lists and saves each grid's columns through; no part of this tool holds it or its implementer.
using System.Collections.Generic;
using jalrero.JdOrderPrint.DbEntity;

namespace jalrero.JdOrderPrint.IService
{
    public interface IColumnShowsSetService
    {
        void UpdateBillColumn(Bill_column column);
        IList<Bill_grid> GetBillGrids();
        IList<Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns);
        void InsertOrUpdateOrDelete(IList<Bill_gridColumn> billGridColumns, string gridcode);
    }
}
