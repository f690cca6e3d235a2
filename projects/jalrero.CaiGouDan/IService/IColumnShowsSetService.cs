// IColumnShowsSetService: the list columns service that OrderListPresenter and ColumnShowsSetPresenter take; no part of this tool holds it or an implementer, written from their calls (the Taobao tool's copy, part 136, has the same members).
using System.Collections.Generic;
using jalrero.CaiGouDan.DbEntity;

namespace jalrero.CaiGouDan.IService
{
    public interface IColumnShowsSetService
    {
        void UpdateBillColumn(Bill_column column);
        IList<Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns);
        void InsertOrUpdateOrDelete(IList<Bill_gridColumn> billGridColumns, string gridCode);
    }
}
