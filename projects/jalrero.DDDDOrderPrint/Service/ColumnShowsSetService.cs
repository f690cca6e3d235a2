/*
 * Passes grid and column display settings straight through to the injected column data-access
 * object. No method here adds logic, so the behavior on empty or missing data is whatever that
 * object does.
 */
using System.Collections.Generic;
using jalrero.DDDDOrderPrint.IDao;
using jalrero.DDDDOrderPrint.DbEntity;
using Renrafen.ToolBox.Common;
using jalrero.DDDDOrderPrint.IService;

namespace jalrero.DDDDOrderPrint.Service
{
    public class ColumnShowsSetService : IColumnShowsSetService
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
        /// The grid-column links come back through the out parameter of the same data-access call,
        /// so the caller gets both lists from one lookup.
        /// </summary>
        public IList<Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns)
        {
           return  _columnShowsSetDao.GetColumns(gridCode, out billGridColumns);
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
