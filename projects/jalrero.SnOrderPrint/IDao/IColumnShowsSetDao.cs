// IColumnShowsSetDao: the Suning tool's copy of the Vipshop tool's (projects/jalrero.VPHOrderPrint/IDao/IColumnShowsSetDao.cs); no Suning part holds it.
// IColumnShowsSetDao: the dao interface of ColumnShowsSetDao, written from it and its callers (no part holds it).
using Renrafen.CommonUtil;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;

namespace jalrero.SnOrderPrint.IDao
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
