// ColumnShowsSetService: the order list's column settings that ColumnShowsSetPresenter (part 167) calls; no part of this tool holds it, written
// after the Amazon tool's (part 004) with the members the presenter calls.
using System.Collections.Generic;
using jalrero.JPOrderPrint.DbEntity;
using jalrero.JPOrderPrint.IDao;
using jalrero.JPOrderPrint.IService;

namespace jalrero.JPOrderPrint.Service
{
    /// <summary>
    /// Passes grid and column display settings straight through to the data layer.
    /// </summary>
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

        public IList<Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns)
        {
            return _columnShowsSetDao.GetColumns(gridCode, out billGridColumns);
        }

        public void InsertOrUpdateOrDelete(IList<Bill_gridColumn> billGridColumns, string gridcode)
        {
            _columnShowsSetDao.InsertOrUpdateOrDelete(billGridColumns, gridcode);
        }
    }
}
