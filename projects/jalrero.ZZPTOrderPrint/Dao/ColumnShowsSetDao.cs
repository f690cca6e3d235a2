// ColumnShowsSetDao: the order list's column settings that ColumnShowsSetService (part 096) reads and writes; no part of this tool holds it: the
// Juanpi tool's copy (after the Amazon tool's, part 003) with the members the service calls (the columns ship in DB/zzptorder.sql).
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using jalrero.ZZPTOrderPrint.DbEntity;
using jalrero.ZZPTOrderPrint.IDao;

namespace jalrero.ZZPTOrderPrint.Dao
{
    /// <summary>
    /// Stores the grid column layouts and the master list of columns a grid can show.
    /// </summary>
    public class ColumnShowsSetDao : CommonBaseDao, IColumnShowsSetDao
    {
        public IList<Bill_grid> GetBillGrids()
        {
            return Session.GetAllEntity<Bill_grid>();
        }

        /// <summary>
        /// Returns the columns not yet placed in the grid. The grid's current layout, ordered by
        /// sortIndex, comes back through billGridColumns.
        /// </summary>
        public IList<Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns)
        {
            billGridColumns = new List<Bill_gridColumn>();
            IList<Bill_column> columns = null;
            try
            {
                billGridColumns = Session.GetEntityListByWhere<Bill_gridColumn>("gridCode={0} order by sortIndex asc", gridCode);
                columns = Session.GetEntityListByWhere<Bill_column>("columnCode not in (select columnCode from bill_gridColumn where gridCode={0})", gridCode);
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取 Bill_column 失败!" + ex.Message);
            }
            return columns;
        }

        /// <summary>
        /// Replaces the whole layout. Old rows are deleted first, so a null or empty list leaves
        /// the grid with no columns.
        /// </summary>
        public void InsertOrUpdateOrDelete(IList<Bill_gridColumn> billGridColumns, string gridcode)
        {
            Session.DeleteByWhere<Bill_gridColumn>("Gridcode={0}", gridcode);
            if (billGridColumns == null || billGridColumns.Count < 1)
            {
                return;
            }
            Session.InsertList(billGridColumns);
        }

        /// <summary>
        /// 修改列的宽度
        /// </summary>
        public void UpdateBillColumn(Bill_column column)
        {
            if (column == null)
            {
                return;
            }
            Session.UpdateByWhere<Bill_column>(column, "columnname={0}", column.Columnname);
        }
    }
}
