// IColumnShowsSetDao: the interface of the order query tool's ColumnShowsSetDao (no part holds it), written from its implementer's public members.
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;

namespace jalrero.OrderSaleCount.IDao
{
    public interface IColumnShowsSetDao
    {
        IList<Bill_grid> GetBillGrids();
        IList<Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns);
        void InsertOrUpdateOrDelete(IList<Bill_gridColumn> billGridColumns, string gridcode);
        void UpdateBillColumn(Bill_column column);
    }
}
