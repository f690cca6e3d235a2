/*
 * Manages which columns each order grid shows and in what order. GetColumns returns the grid's
 * chosen columns through its out parameter and the columns not yet chosen as its result. Along the
 * way it makes sure the 销售属性 column exists both in bill_column and in the DFH grid.
 * InsertOrUpdateOrDelete replaces a grid's whole saved column list.
 */
using System;
using System.Collections.Generic;
using jalrero.YHDOrderPrint.IDao;
using jalrero.YHDOrderPrint.Common;
using jalrero.YHDOrderPrint.DbEntity;
using YhdSdk;
using Renrafen.CommonUtil;

namespace jalrero.YHDOrderPrint.Dao
{
    public class ColumnShowsSetDao : CommonBaseDao, IColumnShowsSetDao
    {

        public IList<Bill_grid> GetBillGrids()
        {
            return Session.GetAllEntity<Bill_grid>();
        }

        public IList<Bill_column> GetColumns(string gridCode,out IList<Bill_gridColumn> billGridColumns )
        {
            // The out list starts empty, so callers still get a non-null list if the query below
            // fails and is logged.
            billGridColumns = new List<Bill_gridColumn>();
            string where = "gridCode={0} order by sortIndex asc";
            try
            {
                billGridColumns = Session.GetEntityListByWhere<Bill_gridColumn>(where, new object[] { gridCode });
            }
            catch(Exception ex)
            {
                Log.WriteLog("获取 Bill_gridColumn 失败!" + ex.Message);
            }

            //增加的 销售属性字段可能会出问题
            string whereTest = "columnName='销售属性'";
            Bill_column billColumnTest = Session.GetFristEntityByWhere<Bill_column>(whereTest, null);
            // The DFH grid entry is only checked and added in the same call that creates the
            // bill_column row. billGridColumns was read before these inserts, so a column added
            // here does not appear in this call's lists.
            if (null == billColumnTest)
            {
                string insertTest = "insert into bill_column(columnname,columncode,modifytime,width)values('销售属性','productSellPropertys',{0},0)";
                Session.ExecuteNonQuery(insertTest, DateTime.Now);
                Bill_gridColumn billGridColumn = Session.GetFristEntityByWhere<Bill_gridColumn>("columnname='销售属性' and gridcode='DFH'", new object[] { });
                if (null == billGridColumn)
                {
                    // The sort index starts at 0 if DFH has no columns yet, because max returns DBNull.
                    object maxSortIndex = Session.ExecuteScalar("select max(sortindex) from bill_gridColumn where gridcode='DFH'");
                    // Example: if the largest DFH sort index is 7, the new row gets 7. If DFH has
                    // no rows, the new row gets 0.
                    int sortIndex= (null == maxSortIndex || DBNull.Value == maxSortIndex) ? 0 : Convert.ToInt32(maxSortIndex);
                    insertTest = "insert into bill_gridColumn(gridname,gridcode,columnname,columncode,sortindex,modifytime)\r\n"
                               + "values('待发货订单列表','DFH','销售属性','productSellPropertys',"+sortIndex+",'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                    Session.ExecuteNonQuery(insertTest);
                }
            }
            // Builds the exclusion list from the chosen column codes. For codes A and B the text
            // becomes columnCode not in ('A' ,'B' ) once TrimEnd drops the trailing comma.
            string whereNotin = "columnCode not in (";
            IList<Bill_column> billColumns = null;
            if (null != billGridColumns && billGridColumns.Count > 0)
            {
                foreach (Bill_gridColumn billGridColumn in billGridColumns)
                {
                    whereNotin += "'" + billGridColumn.Columncode + "' ,";
                }
                whereNotin = whereNotin.TrimEnd(',');
                whereNotin += ")";
                try
                {
                    billColumns = Session.GetEntityListByWhere<Bill_column>(whereNotin, null);
                }
                catch (Exception ex)
                {
                    Log.WriteLog("获取 Bill_column 失败!" + ex.Message);
                }
            }
            else//没有初始化，把所有的列表放到待选中
            {

                // This branch also runs when the grid column query above failed, because the out
                // list then stays empty.
                try
                {
                    billColumns = Session.GetAllEntity<Bill_column>();
                }
                catch (Exception ex)
                {
                    Log.WriteLog("获取 Bill_column 失败!" + ex.Message);
                }
            }

            // Null if the column query threw.
            return billColumns;
        }


        /// <summary>
        /// Deletes every saved column of the grid first, then inserts the given list. A null or
        /// empty list therefore leaves the grid with no saved columns. The delete and the insert
        /// are separate calls.
        /// </summary>
        public void InsertOrUpdateOrDelete(IList<Bill_gridColumn> billGridColumns,string gridcode)
        {
            Session.DeleteByWhere<Bill_gridColumn>("Gridcode={0}", new object[] { gridcode });
            if (null == billGridColumns || billGridColumns.Count < 1) return;
            Session.InsertList<Bill_gridColumn>(billGridColumns);
        }



        public void UpdateBillColumn(Bill_column column)
        {
            if (null == column)
                return;
            // Matched by column name, so every bill_column row with that name receives the
            // entity's values.
            Session.UpdateByWhere<Bill_column>(column, "columnname={0}",new string[]{column.Columnname});
        }
    }
}
