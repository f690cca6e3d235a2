/*
 * Loads and saves which columns each grid shows. A grid's links are read in sort order, and the
 * columns not yet linked to that grid are returned as the remaining choices. Saving replaces all
 * of a grid's links at once: it deletes them, then inserts the new ones. Read failures are logged
 * and not thrown, while write failures propagate to the caller.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IDao;

namespace jalrero.OrderSaleQuery.Dao
{
    public class ColumnShowsSetDao : CommonBaseDao, IColumnShowsSetDao
    {
        public IList<Bill_grid> GetBillGrids()
        {
            return Session.GetAllEntity<Bill_grid>();
        }

        public IList<Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns)
        {
            // The out argument is assigned before the query, so it is still set when the query
            // throws and the error is only logged.
            billGridColumns = new List<Bill_gridColumn>();
            // Sorting keeps the out list in display order; the code relies on that order.
            string where = "gridCode={0} order by sortIndex asc";//必须排序
            try
            {
                billGridColumns = Session.GetEntityListByWhere<Bill_gridColumn>(where, gridCode);
            }
            catch (System.Exception ex)
            {
                Log.WriteLog("获取 Bill_gridColumn 失败!" + ex.Message);
            }

            string where2 = "columnCode not in (";
            IList<Bill_column> bill_Columns = null;
            if (billGridColumns != null && billGridColumns.Count > 0)
            {
                List<object> columnCodes = new List<object>();
                // Adds one numbered placeholder per linked column and passes the codes in the same
                // order. For example, two links give "columnCode not in ({0} ,{1} )" once the
                // trailing comma is trimmed and the bracket is closed.
                foreach (Bill_gridColumn BillGridColumn in billGridColumns)
                {
                    //获取所有已选过的字表
                    where2 += "{" + columnCodes.Count + "} ,";
                    columnCodes.Add(BillGridColumn.Columncode);
                }
                where2 = where2.TrimEnd(new char[] { ',' });
                where2 = where2 + ")";

                try
                {
                    //查询没有选过的子表
                    bill_Columns = Session.GetEntityListByWhere<Bill_column>(where2, columnCodes.ToArray());
                }
                catch (System.Exception ex)
                {
                    Log.WriteLog("获取 Bill_column 失败!" + ex.Message);
                }

            }
            else
            {
                //首次初始化该列表的，则把所有字表列出来
                try
                {
                    // With no links, or when the link query failed or returned null, every column
                    // counts as still available.
                    bill_Columns = Session.GetAllEntity<Bill_column>();
                }
                catch (System.Exception ex)
                {
                    Log.WriteLog("获取 Bill_column 失败!" + ex.Message);
                }
            }

            // Null if the column query threw.
            return bill_Columns;
        }

        /// <summary>
        /// Deleting all rows for the grid code comes first, so a null or empty list leaves the grid
        /// with no columns. Otherwise the given rows are inserted as the full new set. Nothing is
        /// caught here.
        /// </summary>
        public void InsertOrUpdateOrDelete(IList<Bill_gridColumn> billGridColumns, string gridcode)
        {
            string where = "Gridcode={0}";

            //删除的要在此删
            Session.DeleteByWhere<Bill_gridColumn>(where, gridcode);

            //走新的流程，删除所有数据
            if (billGridColumns == null || billGridColumns.Count < 1)
                return;

            //新增
            Session.InsertList<Bill_gridColumn>(billGridColumns);
        }

        public void UpdateBillColumn(Bill_column column)
        {
            if (column == null)
                return;

            // The where clause matches on column name, not on the key.
            Session.UpdateByWhere<Bill_column>(column, "columnname={0}", column.Columnname);
        }
    }
}
