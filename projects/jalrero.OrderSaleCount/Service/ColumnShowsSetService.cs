/*
 * Thin service layer for configuring which bill columns each grid shows: every method forwards its
 * arguments to the IColumnShowsSetDao given to the constructor and returns the DAO's result
 * unchanged, so all querying and saving happens in the DAO.
 */
using System.Collections.Generic;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.OrderSaleCount.Service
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
        /// Returns the columns for the grid code and, through the out parameter, the grid-column
        /// links that the DAO fills in alongside them.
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
