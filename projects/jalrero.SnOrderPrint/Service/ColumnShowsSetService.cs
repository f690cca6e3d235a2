// ColumnShowsSetService: the Suning tool's copy of the Vipshop tool's (projects/jalrero.VPHOrderPrint/Service/ColumnShowsSetService.cs); no Suning part holds it.
// ColumnShowsSetService: this tool's copy of the same class of the Kuaishou order tool (109_jalreroKSOrderPrintService); no part holds this tool's.
using System.Collections.Generic;
using System.Collections;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;
using jalrero.SnOrderPrint.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.SnOrderPrint.Service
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
