// IColumnShowsSetService: the interface of the order query tool's ColumnShowsSetService (no part holds it), written from its implementer's public members.
using Renrafen.CommonUtil;
using System.Collections.Generic;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.IService;

namespace jalrero.OrderSaleCount.IService
{
    public interface IColumnShowsSetService
    {
        IList<Bill_grid> GetBillGrids();
        IList<Bill_column> GetColumns(string gridCode,out IList<Bill_gridColumn> billGridColumns);
        void InsertOrUpdateOrDelete(IList<Bill_gridColumn> billGridColumns, string gridcode);
        void UpdateBillColumn(Bill_column column);
    }
}
