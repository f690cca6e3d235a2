/*
 * Backs the column-visibility settings of order grids. It lists grids and returns a grid's chosen
 * columns in sort order along with the columns not yet chosen. It also saves a new selection and
 * updates a column definition by its name. GetColumns seeds the 销售属性 column into bill_column, and
 * into the DFH grid, the first time that column is missing. InsertOrUpdateOrDelete replaces a
 * grid's whole selection by deleting its rows and then inserting the new list.
 */
using jalrero.DOUYINOrderPrint.IDao;
using Renrafen.CommonUtil;
using jalrero.DOUYINOrderPrint.DbEntity;
using Renrafen.DataUtil;
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
namespace jalrero.DOUYINOrderPrint.Dao
{
    /// <summary>
    /// 列显示设置Dao
    /// </summary>
    public class ColumnShowsSetDao : CommonBaseDao, IColumnShowsSetDao, IDaoBase
    {

        /// <summary>
        /// 获取Gird列表
        /// </summary>
        /// <returns></returns>
        public IList<Bill_grid> GetBillGrids()
        {
            return Session.GetAllEntity<Bill_grid>();
        }

        /// <summary>
        /// 获取Grid显示栏目
        /// </summary>
        /// <param name="gridCode"></param>
        /// <returns></returns>
        public IList<Bill_column> GetColumns(string gridCode,out IList<Bill_gridColumn> billGridColumns)
        {
            // Preset to an empty list so the out parameter is still set if the query below throws.
            billGridColumns = new List<Bill_gridColumn>();
          
            // The chosen columns come back ordered by sortIndex ascending.
            string strWhere = "gridCode={0} order by sortIndex asc";
            try
            {
                billGridColumns = Session.GetEntityListByWhere<Bill_gridColumn>(strWhere, new object[] { gridCode });
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取 Bill_gridColumn 失败!" + ex.Message);
            }

            // This check runs on every call, but inserts only when no column definition with this
            // name exists.
            string dsql = "columnName='销售属性'";
            if (Session.GetFristEntityByWhere<Bill_column>(dsql) == null)
            {
                string sql = "insert into bill_column(columnname,columncode,modifytime,width)" +
                             "values('销售属性','productSellPropertys','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',0)";
                Session.ExecuteNonQuery(sql);

                // The DFH grid entry is added only together with a newly inserted definition. If
                // the definition already exists, a missing grid entry is not restored here.
                if(Session.GetFristEntityByWhere<Bill_gridColumn>("columnname='销售属性' and gridcode='DFH'")==null)
                {
                     // Takes the current highest sort index, so the new column shares that index
                     // with the last one. A DFH grid with no rows returns a database null here,
                     // which is taken as 0.
                     object maxObj=Session.ExecuteScalar("select max(sortindex) from bill_gridColumn where gridcode='DFH'");
                     int maxs=(maxObj==null||maxObj==DBNull.Value)?0:Convert.ToInt32(maxObj);
                     string sqll = "insert into bill_gridColumn(gridname,gridcode,columnname,columncode,sortindex,modifytime)\r\n" +
                                 "values('待发货订单列表','DFH','销售属性','productSellPropertys',"+maxs.ToString()+",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                     Session.ExecuteNonQuery(sqll);
                }
            }
           
            // Builds the set of remaining columns: the bill_column rows whose code is not in the
            // grid. For example, codes A and B give "columnCode not in ('A' ,'B' )".
            string strWhere2 = "columnCode not in (";
            // Stays null if the query throws, so the caller then gets null rather than an empty
            // list.
            IList<Bill_column> result=null;
            // A grid with no chosen columns is offered every column.
            if (billGridColumns!=null&&billGridColumns.Count > 0)
            {
                foreach (var item in billGridColumns)
                {
                    strWhere2 = strWhere2 + "'" + item.Columncode + "' ,";
                }

                strWhere2 = strWhere2.TrimEnd(',');

                strWhere2 = strWhere2 + ")";

                try
                {
                    result = Session.GetEntityListByWhere<Bill_column>(strWhere2);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("获取 Bill_column 失败!" + ex.Message);
                }
            }
            else 
            {
                try
                {
                    result = Session.GetAllEntity<Bill_column>();
                }
                catch (Exception ex)
                {
                    Log.WriteLog("获取 Bill_column 失败!" + ex.Message);
                }
            }
            return result;
        }

        /// <summary>
        /// 删除Grid原有显示栏目后重新保存
        /// </summary>
        /// <param name="billGridColumns"></param>
        /// <param name="gridcode"></param>
        public void InsertOrUpdateOrDelete(IList<Bill_gridColumn> billGridColumns, string gridcode)
        {
            // The grid's existing columns are deleted first, even when the new list is null or
            // empty. In that case the grid ends up with no columns.
            Session.DeleteByWhere<Bill_gridColumn>("Gridcode={0}", new object[] { gridcode });

            if (billGridColumns == null || billGridColumns.Count < 1) 
            {
                return;
            }

            Session.InsertList<Bill_gridColumn>(billGridColumns);
        }

        /// <summary>
        /// 更新排序列
        /// </summary>
        /// <param name="column"></param>
        public void UpdateBillColumn(Bill_column column) 
        {
            if (column == null) 
            {
                return;
            }

            // Rows are matched by column name, so the name acts as the key and is not changed
            // through this method.
            Session.UpdateByWhere<Bill_column>(column, "columnname={0}", column.Columnname);
        }
    }
}
