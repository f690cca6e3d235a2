/*
 * Reads and saves per-grid column layouts through the inherited Session. GetColumns loads the
 * Bill_gridColumn rows chosen for a grid in ascending sortIndex and returns the Bill_column
 * entries not among them. InsertOrUpdateOrDelete replaces a grid's whole selection with a new
 * list, and UpdateBillColumn rewrites one column found by its name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.OrderSaleCount.Common;
using Renrafen.CommonUtil;
using jalrero.OrderSaleCount.DbEntity;

namespace jalrero.OrderSaleCount.Dao
{
    public class ColumnShowsSetDao:CommonBaseDao,jalrero.OrderSaleCount.IDao.IColumnShowsSetDao
    {
        public IList<Bill_grid> GetBillGrids()
        {
            return Session.GetAllEntity<Bill_grid>();
        }

        /// <summary>
        /// Failed queries are only logged. The out list then stays empty, and the return value is
        /// null when the column query fails.
        /// </summary>
        public IList<Bill_column> GetColumns(string gridCode,out IList<Bill_gridColumn> billGridColumns)
        {
            billGridColumns = new List<Bill_gridColumn>();
            string whereClause = "gridCode={0} order by sortIndex asc";
            try
            {
                billGridColumns = Session.GetEntityListByWhere<Bill_gridColumn>(whereClause, new object[] { gridCode });
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取 Bill_gridColumn 失败!" + ex.Message);
            }

            // Traced for chosen codes a and b, the loop gives "columnCode not in ('a' ,'b' ,", and
            // trimming the last comma and closing it gives "columnCode not in ('a' ,'b' )".
            string hql = "columnCode not in (";
            IList<Bill_column> bill_columns = null;
            if (billGridColumns != null && billGridColumns.Count > 0)
            {
                foreach (Bill_gridColumn bgc in billGridColumns)
                {
                    hql = hql + "'" + bgc.Columncode + "' ,";
                }
                hql = hql.TrimEnd(',');
                hql += ")";
                try
                {
                    bill_columns = Session.GetEntityListByWhere<Bill_column>(hql, null);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("获取 Bill_column 失败!" + ex.Message);
                }
            }
            else
            {
                // With nothing chosen every column is available, so all of them are loaded instead
                // of building an empty not-in list.
                try
                {
                    bill_columns = Session.GetAllEntity<Bill_column>();
                }
                catch (Exception ex)
                {
                    Log.WriteLog("获取 Bill_column 失败!" + ex.Message);
                }
            }

            return bill_columns;
        }

        public void InsertOrUpdateOrDelete(IList<Bill_gridColumn> billGridColumns,string gridcode)
        {
            // The delete runs first and unconditionally, so a null or empty list leaves the grid
            // with no chosen columns.
            Session.DeleteByWhere<Bill_gridColumn>("Gridcode={0}", new object[] { gridcode });
            if (billGridColumns == null || billGridColumns.Count<1)
            {
                return;
            }
            Session.InsertList<Bill_gridColumn>(billGridColumns);
        }

        public void UpdateBillColumn(Bill_column column)
        {
            if( column == null)
            {
                return;
            }
            // Matched on columnname, so the passed column's name selects the row that receives its
            // other values.
            Session.UpdateByWhere<Bill_column>(column, "columnname={0}", new object[] { column.Columnname });
        }
    }
}
