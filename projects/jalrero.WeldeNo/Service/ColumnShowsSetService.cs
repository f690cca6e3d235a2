// ColumnShowsSetService: no part of this tool holds it; taken from the order query tool's (projects/jalrero.OrderSaleQuery/Service/ColumnShowsSetService.cs), the same class of this tool's family, in this tool's namespace.
using System.Collections.Generic;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IDao;
using jalrero.WeldeNo.IService;
using Renrafen.CommonUtil;


namespace jalrero.WeldeNo.Service
{
    public class ColumnShowsSetService : IColumnShowsSetService
    {
        private IColumnShowsSetDao _columnShowsSetDao;

        public ColumnShowsSetService(IColumnShowsSetDao columnShowsSetDao)
        {
            this._columnShowsSetDao = columnShowsSetDao;
        }

        public IList<Bill_grid> GetBillGrids()
        {
            return _columnShowsSetDao.GetBillGrids();
        }

        /// <summary>
        /// The grid's column definitions are returned, and its current column settings come back
        /// through billGridColumns.
        /// </summary>
        public IList<Bill_column> GetColumns(string gridCode,out IList<Bill_gridColumn> billGridColumns)
        {
            return _columnShowsSetDao.GetColumns(gridCode,out billGridColumns);
        }

        /// <summary>
        /// Inserts, updates or deletes the saved column settings for one grid so they match the
        /// list given.
        /// </summary>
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
