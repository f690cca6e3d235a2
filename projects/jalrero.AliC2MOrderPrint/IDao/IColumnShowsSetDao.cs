// IColumnShowsSetDao: no part of this tool holds it; written after the Taobao order tool's IColumnShowsSetDao (projects/jalrero.OrderPrint/IDao/IColumnShowsSetDao.cs), in this tool's namespace.
// IColumnShowsSetDao: the dao interface of ColumnShowsSetDao, written from it and its callers (no part holds it).
using Renrafen.CommonUtil;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IDao;

namespace jalrero.AliC2MOrderPrint.IDao
{
    public interface IColumnShowsSetDao
    {
        IList<Bill_grid> GetBillGrids();
        IList<Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns);
        void InsertOrUpdateOrDelete(IList<Bill_gridColumn> billGridColumns, string gridcode);
        void UpdateBillColumn(Bill_column column);
        void AddColumn();
    }
}
