// IColumnShowsSetService: no part of this tool holds it; written after the Amazon tool's IColumnShowsSetService (projects/jalrero.AmazonOrderPrint), the tool its files follow.
// IColumnShowsSetService: the service interface of ColumnShowsSetService, written from it and its callers (no part holds it).
using jalrero.TalvoVia.DbEntity;
using jalrero.TalvoVia.IDao;
using System.Collections.Generic;

namespace jalrero.TalvoVia.IService
{
    public interface IColumnShowsSetService
    {
        IList<Bill_grid> GetBillGrids();
        IList<Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns);
        void InsertOrUpdateOrDelete(IList<Bill_gridColumn> billGridColumns, string gridcode);
        void UpdateBillColumn(Bill_column column);
    }
}
