/*
 * Manages which columns each order grid shows. GetColumns hands back the grid's chosen column rows
 * through the out parameter and returns the columns not yet chosen, after making sure the 销售属性
 * column exists and is added to the DFH grid. InsertOrUpdateOrDelete replaces a grid's whole
 * column set by deleting then inserting, and UpdateBillColumn writes a column matched by its name.
 */
using jalrero.IxvonexOrderPrint.DbEntity;
using jalrero.IxvonexOrderPrint.IDao;
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;

namespace jalrero.IxvonexOrderPrint.Dao
{
    public class ColumnShowsSetDao : CommonBaseDao, IColumnShowsSetDao
    {
        public System.Collections.Generic.IList<Bill_grid> GetBillGrids()
        {
            return Session.GetAllEntity<Bill_grid>();
        }

        /// <summary>
        /// 获取列集合
        /// </summary>
        /// <param name="gridCode">待打印订单或已打印订单</param>
        /// <param name="billGridColumns"></param>
        /// <returns></returns>
        public System.Collections.Generic.IList<Bill_column> GetColumns(string gridCode, out System.Collections.Generic.IList<Bill_gridColumn> billGridColumns)
        {
            // Starting from an empty list means the caller still gets a list when the query below
            // throws.
            billGridColumns = new List<Bill_gridColumn>();
            // Chosen columns come back in sortIndex order, which is the display order.
            string where = "gridCode={0} order by sortIndex asc";
            try
            {
                billGridColumns = Session.GetEntityListByWhere<Bill_gridColumn>(where, gridCode);
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取 Bill_gridColumn 失败!" + ex.Message);
            }

            // This check runs on every call; the inserts happen only while no 销售属性 column row
            // exists.
            string wheres = "columnName='销售属性'";
            if (Session.GetFristEntityByWhere<Bill_column>(wheres, null) == null)
            {
                string sysColumnInsertSql = "insert into bill_column(columnname,columncode,modifytime,width)"
                + "values('销售属性','productSellPropertys',getdate(),0)";
                Session.ExecuteNonQuery(sysColumnInsertSql);

                if (Session.GetFristEntityByWhere<Bill_gridColumn>("columnname='销售属性' and gridcode='DFH'") == null)
                {
                    // The new DFH entry takes the current highest sortindex as its own. The out
                    // list was read before this insert, so the new entry shows up only on the next
                    // call.
                    int sortIndex = (int)Session.ExecuteScalar("select max(sortindex) from bill_gridColumn where gridcode='DFH'");
                    string gridColumnInsertSql = "insert into bill_gridColumn(gridname,gridcode,columnname,columncode,sortindex,modifytime)"
                                                + "\r\nvalues('待发货订单列表','DFH','销售属性','productSellPropertys'," + sortIndex + ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                    Session.ExecuteNonQuery(gridColumnInsertSql);
                }
            }

            // Builds a NOT IN clause with one numbered placeholder per chosen column; with two
            // chosen columns the text becomes "columnCode not in ({0} ,{1} )" and the codes fill
            // the parameters in that order.
            string cWhere = "columnCode not in (";
            List<object> columnCodes = new List<object>();
            System.Collections.Generic.IList<Bill_column> columns = null;
            if (billGridColumns != null && billGridColumns.Count > 0)
            {
                foreach (Bill_gridColumn billGridColumn in billGridColumns)
                {
                    cWhere += "{" + columnCodes.Count + "} ,";
                    columnCodes.Add(billGridColumn.Columncode);
                }
                cWhere = cWhere.TrimEnd(',');
                cWhere += ")";
                try
                {
                    columns = Session.GetEntityListByWhere<Bill_column>(cWhere, columnCodes.ToArray());
                }
                catch (Exception ex)
                {
                    Log.WriteLog("获取 Bill_column 失败!" + ex.Message);
                }
            }
            else
            {
                // With no chosen columns every column is available.
                try
                {
                    columns = Session.GetAllEntity<Bill_column>();
                }
                catch (Exception ex)
                {
                    Log.WriteLog("获取 Bill_column 失败!" + ex.Message);
                }
            }
            // Can be null when the column query threw.
            return columns;
        }

        public void InsertOrUpdateOrDelete(System.Collections.Generic.IList<Bill_gridColumn> billGridColumns, string gridcode)
        {
            //删除原来的
            Session.DeleteByWhere<Bill_gridColumn>("Gridcode={0}", gridcode);
            // The delete above has already run, so passing a null or empty list clears the grid's
            // columns.
            if (billGridColumns == null || billGridColumns.Count < 1)
            {
                return;
            }
            Session.InsertList<Bill_gridColumn>(billGridColumns);
        }

        /// <summary>
        /// 更新列信息
        /// </summary>
        /// <param name="column"></param>
        public void UpdateBillColumn(Bill_column column)
        {
            if (column == null)
            {
                return;
            }
            // The name acts as the key here, so every row with that column name gets the passed
            // values.
            Session.UpdateByWhere<Bill_column>(column, "columnname={0}", column.Columnname);
        }
    }
    
}
