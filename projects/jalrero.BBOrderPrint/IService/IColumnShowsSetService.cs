// IColumnShowsSetService: the service interface of ColumnShowsSetService, written from it and its callers (no part holds it).
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Collections;
using jalrero.BBOrderPrint.DbEntity;
using jalrero.BBOrderPrint.IDao;

namespace jalrero.BBOrderPrint.IService
{
    public interface IColumnShowsSetService
    {
        IList<Bill_grid> GetBillGrids();
        IList<Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns);
        void InsertOrUpdateOrDelete(IList<Bill_gridColumn> billGridColumns, string gridcode);
        void UpdateBillColumn(Bill_column column);
    }
}
