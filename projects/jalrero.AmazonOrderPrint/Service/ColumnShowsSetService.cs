/*
 * Passes each grid and column-display request straight to the injected IColumnShowsSetDao and
 * returns its result unchanged. It adds no checks or logic of its own, and the DAO set once in the
 * constructor is its only state.
 */
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IDao;
using jalrero.AmazonOrderPrint.IService;
using System.Collections.Generic;

namespace jalrero.AmazonOrderPrint.Service
{
    public class ColumnShowsSetService : IColumnShowsSetService
    {
        IColumnShowsSetDao _columnShowsSetDao;
        public ColumnShowsSetService(IColumnShowsSetDao columnShowsSetDao)
        {
            _columnShowsSetDao = columnShowsSetDao;
        }

        public IList<Bill_grid> GetBillGrids()
        {
            return _columnShowsSetDao.GetBillGrids();
        }

        /// <summary>
        /// The out list of grid-column links is filled by the DAO in the same call that returns the
        /// columns.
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
