// IColumnShowsSetService: no part of this tool holds it; written after the Taobao order tool's IColumnShowsSetService (projects/jalrero.OrderPrint/IService/IColumnShowsSetService.cs), in this tool's namespace.
// IColumnShowsSetService: the service interface of ColumnShowsSetService, written from it and its callers (no part holds it).
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IDao;
using jalrero.AliC2MOrderPrint.IService;

namespace jalrero.AliC2MOrderPrint.IService
{
    public interface IColumnShowsSetService
    {
        IList<Bill_grid> GetBillGrids();
        IList<DbEntity.Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns);
        void InsertOrUpdateOrDelete(IList<Bill_gridColumn> billGridColumns,string gridcode);
        void UpdateBillColumn(DbEntity.Bill_column column);
    }
}
