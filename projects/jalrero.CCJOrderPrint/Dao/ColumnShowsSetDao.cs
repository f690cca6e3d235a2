// ColumnShowsSetDao: the Dao of the order list's column settings (bill_grid, bill_column, bill_gridColumn; no part of this tool holds it), after the Taobao order tool's copy (part 174).
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.CCJOrderPrint.IDao;
using jalrero.CCJOrderPrint.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.CCJOrderPrint.Dao
{
    /// <summary>
    /// Reads and saves which columns each order list shows, and adds built-in columns that are
    /// missing.
    /// </summary>
    public class ColumnShowsSetDao : CommonBaseDao,IColumnShowsSetDao
    {
        /// <summary>
        /// 获取表格
        /// </summary>
        /// <returns></returns>
        public IList<Bill_grid> GetBillGrids()
        {
            return Session.GetAllEntity<Bill_grid>();
        }

        /// <summary>
        /// 获取列
        /// </summary>
        /// <param name="gridCode"></param>
        /// <param name="billGridColumns"></param>
        /// <returns></returns>
        public IList<Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns)
        {
            // Starts as an empty list so the out value is set even if the query below fails.
            billGridColumns = new List<Bill_gridColumn>();
            // Columns come back in display order by sortIndex.
            string where = "gridCode='" + EscapeSql(gridCode) + "' order by sortIndex asc";
            try
            {
                billGridColumns = Session.GetEntityListByWhere<Bill_gridColumn>(where);
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取 Bill_gridColumn 失败!" + ex.Message);
            }
            // Adds the sales property column on first use, and its DFH grid entry if missing.
            string wherestr = "columnName='销售属性'";
            Bill_column column = Session.GetFristEntityByWhere<Bill_column>(wherestr);
            if (column == null)
            {
                string sql = "insert into bill_column(columnname,columncode,modifytime,width)values('销售属性','productSellPropertys',{0},0)";
                Session.ExecuteNonQuery(sql, DateTime.Now);
                string whereStr = "columnname='销售属性' and gridcode='DFH'";
                Bill_gridColumn bgc = Session.GetFristEntityByWhere<Bill_gridColumn>(whereStr);
                if (bgc == null)
                {
                    // Fails if DFH has no rows, since max returns NULL. The new entry reuses the
                    // current max sortindex rather than max plus one, so two columns can share
                    // that index.
                    int sortIndex = (int)Session.ExecuteScalar("select max(sortindex) from bill_gridColumn where gridcode='DFH'");
                    string insertStr = @"insert into bill_gridColumn(gridname,gridcode,columnname,columncode,sortindex,modifytime)
values('待发货订单列表','DFH','销售属性','productSellPropertys'," + sortIndex + ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                    Session.ExecuteNonQuery(insertStr);
                }
            }
            // Make sure the other built-in columns exist before the unused ones are listed.
            AddColumn();
            // Returns the columns not yet placed on the grid, to offer as choices.
            string str = "columnCode not in (";
            IList<Bill_column> bClumns = null;
            if (billGridColumns != null && billGridColumns.Count > 0)
            {
                foreach (Bill_gridColumn bgclumn in billGridColumns)
                {
                    str = str + "'" + EscapeSql(bgclumn.Columncode) + "' ,";
                }
                str = str.TrimEnd(',');
                str = str + ")";
                try
                {
                    bClumns = Session.GetEntityListByWhere<Bill_column>(str);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("获取 Bill_column 失败!" + ex.Message);
                }
            }
            else
            {
                // With no grid columns, every column is offered.
                try
                {
                    bClumns = Session.GetAllEntity<Bill_column>();
                }
                catch (Exception ex)
                {
                    Log.WriteLog("获取 Bill_column 失败!" + ex.Message);
                }
            }
            return bClumns;
        }
        /// <summary>
        /// 插入修改删除
        /// </summary>
        /// <param name="billGridColumns"></param>
        /// <returns></returns>
        public void InsertOrUpdateOrDelete(IList<Bill_gridColumn> billGridColumns, string gridcode)
        {
            // Existing entries for the grid are removed first, so the given list fully replaces
            // them; null or empty leaves the grid with no columns.
            Session.DeleteByWhere<Bill_gridColumn>("Gridcode='" + EscapeSql(gridcode) + "'");
            if (billGridColumns == null || billGridColumns.Count < 1)
            {
                return;
            }
            Session.InsertList<Bill_gridColumn>(billGridColumns);
        }
        /// <summary>
        /// 更新列表头栏目信息
        /// </summary>
        /// <param name="column"></param>
        /// <returns></returns>
        public void UpdateBillColumn(Bill_column column)
        {
            if (column == null)
            {
                return;
            }
            // Matches on column name, so every row with that name is updated.
            Session.UpdateByWhere<Bill_column>(column, "columnname={0}", column.Columnname);
        }
        /// <summary>
        /// 增加列表列
        /// </summary>
        /// <returns></returns>
        private void AddColumn()
        {
            // Each block inserts a column only if no row has that name, so repeated calls add
            // nothing new.
            string whereStr = "columnName='计划出库时间'";
            Bill_column column = Session.GetFristEntityByWhere<Bill_column>(whereStr);
            if (column == null)
            {
                string sql = "insert into bill_column(columnname,columncode,modifytime,width)values('计划出库时间','delivery_time',{0},0)";
                Session.ExecuteNonQuery(sql, DateTime.Now);
            }

            whereStr = "columnName='计划送达时间'";
            column = Session.GetFristEntityByWhere<Bill_column>(whereStr);
            if (column == null)
            {
                string sql = "insert into bill_column(columnname,columncode,modifytime,width)values('计划送达时间','sign_time',{0},0)";
                Session.ExecuteNonQuery(sql, DateTime.Now);
            }

            whereStr = "columnName='推荐配送编码'";
            if (Session.GetFristEntityByWhere<Bill_column>(whereStr) == null)
            {
                string sql = "insert into bill_column(columnname,columncode,modifytime,width)values('推荐配送编码','delivery_cps',{0},0)";
                Session.ExecuteNonQuery(sql, DateTime.Now);
            }

            whereStr = "columnName='发货仓库编码'";
            if (Session.GetFristEntityByWhere<Bill_column>(whereStr) == null)
            {
                string sql = "insert into bill_column(columnname,columncode,modifytime,width)values('发货仓库编码','store_code',{0},0)";
                Session.ExecuteNonQuery(sql, DateTime.Now);
            }

            whereStr = "columnName='业务订单类型'";
            if (Session.GetFristEntityByWhere<Bill_column>(whereStr) == null)
            {
                string sql = "insert into bill_column(columnname,columncode,modifytime,width)values('业务订单类型','asdpBizType_Ads',{0},0)";
                Session.ExecuteNonQuery(sql, DateTime.Now);
            }

            whereStr = "columnName='商品简称'";
            if (Session.GetFristEntityByWhere<Bill_column>(whereStr) == null)
            {
                string sql = "insert into bill_column(columnname,columncode,modifytime,width)values('商品简称','shortTitle',{0},0)";
                Session.ExecuteNonQuery(sql, DateTime.Now);
            }
        }
    
        protected static string EscapeSql(string value)
        {
            return string.IsNullOrEmpty(value) ? value : value.Replace("'", "''");
        }
    }
}
