// ColumnShowsSetService: no part of this tool holds it; written after the Taobao order tool's ColumnShowsSetService (projects/jalrero.OrderPrint/Service/ColumnShowsSetService.cs), in this tool's namespace.
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IDao;
using jalrero.AliC2MOrderPrint.IService;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace jalrero.AliC2MOrderPrint.Service
{
    /// <summary>
    /// Thin pass-through to the DAO for grid definitions and per-grid column visibility.
    /// </summary>
    public class ColumnShowsSetService : IColumnShowsSetService, IServiceBase
    {
        private IColumnShowsSetDao _columnShowsSetDao;

        public ColumnShowsSetService(IColumnShowsSetDao columnShowsSetDao)
        {
            _columnShowsSetDao = columnShowsSetDao;
        }

        public IList<Bill_grid> GetBillGrids()
        {
            return _columnShowsSetDao.GetBillGrids();
        }

        /// <summary>
        /// The out list receives the grid's saved column settings alongside the full column list.
        /// </summary>
        public IList<DbEntity.Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns)
        {
            return _columnShowsSetDao.GetColumns(gridCode,out billGridColumns);
        }

        /// <summary>
        /// One call saves the whole column set for gridcode, so pass the complete list rather than
        /// only changed rows.
        /// </summary>
        public void InsertOrUpdateOrDelete(IList<Bill_gridColumn> billGridColumns,string gridcode)
        {
            _columnShowsSetDao.InsertOrUpdateOrDelete(billGridColumns,gridcode);
        }


        public void UpdateBillColumn(DbEntity.Bill_column column)
        {
            _columnShowsSetDao.UpdateBillColumn(column);
        }
    }
}
