// IColumnShowsSetDao: written from its implementer ColumnShowsSetDao (its public members).
using jalrero.IxvonexOrderPrint.DbEntity;
using jalrero.IxvonexOrderPrint.IDao;
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;

namespace jalrero.IxvonexOrderPrint.IDao
{
    public interface IColumnShowsSetDao
    {
        System.Collections.Generic.IList<Bill_grid> GetBillGrids();
        System.Collections.Generic.IList<Bill_column> GetColumns(string gridCode, out System.Collections.Generic.IList<Bill_gridColumn> billGridColumns);
        void InsertOrUpdateOrDelete(System.Collections.Generic.IList<Bill_gridColumn> billGridColumns, string gridcode);
        void UpdateBillColumn(Bill_column column);
    }
}
