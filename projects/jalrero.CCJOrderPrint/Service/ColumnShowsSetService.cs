/*
 * Passes grid and column display settings straight through to the injected column-settings
 * data-access object. Each method forwards its arguments and returns that object's result
 * unchanged, with no checks or state beyond the stored reference.
 */
using jalrero.CCJOrderPrint.DbEntity;
using jalrero.CCJOrderPrint.IDao;
using jalrero.CCJOrderPrint.IService;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace jalrero.CCJOrderPrint.Service
{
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
        /// The grid-to-column links come back through the out parameter, filled by the same
        /// data-access call that returns the columns.
        /// </summary>
        public IList<Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns)
        {
            return _columnShowsSetDao.GetColumns(gridCode, out billGridColumns);
        }

        public void InsertOrUpdateOrDelete(IList<Bill_gridColumn> billGridColumns, string gridcode)
        {
            _columnShowsSetDao.InsertOrUpdateOrDelete(billGridColumns, gridcode);
        }


        public void UpdateBillColumn(Bill_column column)
        {
            _columnShowsSetDao.UpdateBillColumn(column);
        }
    }
}
