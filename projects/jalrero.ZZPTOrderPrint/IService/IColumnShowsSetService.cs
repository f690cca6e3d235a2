// IColumnShowsSetService: the interface of ColumnShowsSetService, written from that implementer (no part of this tool holds it).
using System.Collections.Generic;
using jalrero.ZZPTOrderPrint.IService;
using jalrero.ZZPTOrderPrint.DbEntity;

namespace jalrero.ZZPTOrderPrint.IService
{
    public interface IColumnShowsSetService
    {
        IList<Bill_grid> GetBillGrids();
        IList<Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns);
        void InsertOrUpdateOrDelete(IList<Bill_gridColumn> billGridColumns, string gridcode);
        void UpdateBillColumn(Bill_column column);
    }
}
