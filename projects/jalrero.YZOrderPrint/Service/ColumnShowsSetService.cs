// ColumnShowsSetService: the column settings service that OrderListPresenter is built with (UpdateBillColumn when a column is resized); no part of this tool holds it: the Kuaishou tool's (projects/jalrero.KSOrderPrint/Service/ColumnShowsSetService.cs), on this tool's classes.
using System.Collections.Generic;
using System.Collections;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.IDao;
using jalrero.YZOrderPrint.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Interface;
using Renrafen.ToolBox.Tool;

namespace jalrero.YZOrderPrint.Service
{
    /// <summary>
    /// Passes grid and column display settings to the DAO. Which rows InsertOrUpdateOrDelete
    /// inserts, updates or deletes depends on the DAO.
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
        /// billGridColumns is filled in by the DAO together with the returned columns.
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
