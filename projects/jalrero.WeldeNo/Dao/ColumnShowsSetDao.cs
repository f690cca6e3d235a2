/*
 * Reads and keeps up the column layout of bill grids. Bill_grid lists the grids, Bill_column holds
 * every known column, and Bill_gridColumn records which columns a grid shows and in what sortIndex
 * order. GetColumns returns the columns a grid does not show yet. Before it queries, it seeds the
 * 销售属性 column and, through AddColumn, the 打印时间批次 and 打印页码 columns when they are missing.
 * InsertOrUpdateOrDelete replaces the whole column set of a grid, and UpdateBillColumn rewrites a
 * column found by its name.
 */
using System;
using System.Collections.Generic;
using jalrero.WeldeNo.IDao;
using jalrero.WeldeNo.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;



namespace jalrero.WeldeNo.Dao
{
    public class ColumnShowsSetDao:CommonBaseDao, IColumnShowsSetDao
    {
        public IList<Bill_grid> GetBillGrids()
        {
            return this.Session.GetAllEntity<Bill_grid>();
        }
        /// <summary>
        /// 插入销售属性列
        /// </summary>
        /// <param name="gridCode"></param>
        /// <param name="billGridColumns"></param>
        /// <returns></returns>
        public IList<Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns)
        {
            // The out list starts empty, so when the query below throws and is logged the caller
            // still gets a list and not null.
            billGridColumns = new List<Bill_gridColumn>();
            var whereStr = "gridCode={0} order by sortIndex asc";
            try
            {
                 billGridColumns = this.Session.GetEntityListByWhere<Bill_gridColumn>(whereStr, gridCode);
                
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取 Bill_gridColumn 失败!" + ex.Message);
            }
            //如果没有销售属性列
            whereStr = "columnName='销售属性'";
            // The 销售属性 column is seeded only while no Bill_column row has that name. Only in that
            // case is it also added to the DFH grid, with sortIndex set to the current highest
            // value. It therefore shares that position with the last column instead of coming
            // after it.
            if(this.Session.GetFristEntityByWhere<Bill_column>(whereStr)==null)
            {
                string sql = "insert into bill_column(columnname,columncode,modifytime,width)"
                   + "values('销售属性','productSellPropertys',getdate(),0)";
                this.Session.ExecuteNonQuery(sql);
                if(this.Session.GetFristEntityByWhere<Bill_gridColumn>("columnname='销售属性' and gridcode='DFH'")==null)
                {
                  int order= (int)this.Session.ExecuteScalar("select max(sortindex) from bill_gridColumn where gridcode='DFH'");
                  string insertStr = "insert into bill_gridColumn(gridname,gridcode,columnname,columncode,sortindex,modifytime)"
                      +"\r\nvalues('待发货订单列表','DFH','销售属性','productSellPropertys'," + order + ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                  this.Session.ExecuteNonQuery(insertStr);                  
                }               
            }

            // AddColumn runs on every call, but it inserts only rows that are missing, so later
            // calls add nothing.
            AddColumn();

            // Builds a NOT IN list with one placeholder per shown column. For two columns A and B
            // the loop yields "columnCode not in ({0} ,{1} ,". TrimEnd then drops the trailing
            // comma and ")" closes the list, with A and B as the arguments.
            var whereStr2 = "columnCode not in (";
            var whereArgs = new List<object>();
            IList<Bill_column> columns = null;
            
            if (billGridColumns!=null && billGridColumns.Count > 0)
            {
                foreach (Bill_gridColumn gcolumn in billGridColumns)
                {
                    whereStr2 += "{" + whereArgs.Count + "} ,";
                    whereArgs.Add(gcolumn.Columncode);
                }
                whereStr2 = whereStr2.TrimEnd(',');
                whereStr2 += ")";
                try
                {
                    columns = this.Session.GetEntityListByWhere<Bill_column>(whereStr2, whereArgs.ToArray());
                } 
                catch (Exception ex)
                {
                    Log.WriteLog("获取 Bill_column 失败!" + ex.Message);
                }
            }
            else
            {
                // When the grid shows no columns, every Bill_column is offered and no empty NOT IN
                // list is built.
                try
                {
                    columns = this.Session.GetAllEntity<Bill_column>();
                }
                catch (Exception ex)
                {
                    Log.WriteLog("获取 Bill_column 失败!" + ex.Message);
                }
            }           
            
            // Null when the query that ran threw.
            return columns;
        }
       
        /// <summary>
        /// 增删改操作
        /// </summary>
        /// <param name="billGridColumns"></param>
        /// <param name="gridcode"></param>
        public void InsertOrUpdateOrDelete(IList<Bill_gridColumn> billGridColumns, string gridcode)
        {
            // All rows of the grid are deleted first, so a null or empty list leaves the grid with
            // no columns.
            this.Session.DeleteByWhere<Bill_gridColumn>("Gridcode={0}", gridcode);
            if (billGridColumns == null||billGridColumns.Count<1)
            {
                return;
            }
            
            this.Session.InsertList<Bill_gridColumn>(billGridColumns);
        }
        

        /// <summary>
        /// 修改列的信息
        /// </summary>
        /// <param name="column"></param>
        public void UpdateBillColumn(Bill_column column)
        {
            if (column == null)
            {
                return;
            }
            // Rows are matched on Columnname and not on the key, so every row with that name takes
            // the column's values.
            this.Session.UpdateByWhere<Bill_column>(column, "columnname={0}", column.Columnname);
            
        }
        /// <summary>
        /// Adds the 打印时间批次 and 打印页码 columns, each only when no row with that name exists. Width
        /// starts at 0 and modifytime is set by the server's getdate().
        /// </summary>
        public void AddColumn()
        {
            string sql;
            string whereStr = "columnName='打印时间批次'";
            if (this.Session.GetFristEntityByWhere<Bill_column>(whereStr) == null)
			{
				sql = "insert into bill_column(columnname,columncode,modifytime,width)values('打印时间批次','printTimeGroup',getdate(),0)";
				this.Session.ExecuteNonQuery(sql);
			}
			
			whereStr = "columnName='打印页码'";
			
			if(this.Session.GetFristEntityByWhere<Bill_column>(whereStr)==null)
			{
				sql = "insert into bill_column(columnname,columncode,modifytime,width)values('打印页码','printPage',getdate(),0)";
				this.Session.ExecuteNonQuery(sql);
			}

            
        }
    }
}
