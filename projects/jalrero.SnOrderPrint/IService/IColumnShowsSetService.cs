// IColumnShowsSetService: the Suning tool's copy of the Vipshop tool's (projects/jalrero.VPHOrderPrint/IService/IColumnShowsSetService.cs); no Suning part holds it.
// IColumnShowsSetService: the service interface of ColumnShowsSetService, written from it and its callers (no part holds it).
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;
using jalrero.SnOrderPrint.IService;

namespace jalrero.SnOrderPrint.IService
{
    public interface IColumnShowsSetService
    {
        IList<Bill_grid> GetBillGrids();
        IList<DbEntity.Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns);
        void InsertOrUpdateOrDelete(IList<Bill_gridColumn> billGridColumns,string gridcode);
        void UpdateBillColumn(DbEntity.Bill_column column);
    }
}
