// ColumnShowsSetDao: this tool's copy of the Pinduoduo tool's dao of the same name (part 124); the Mengtui tool was made from that tool and its parts hold none.
using Renrafen.CommonUtil;
using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.IDao;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace jalrero.VPHOrderPrint.Dao
{
    public class ColumnShowsSetDao : CommonBaseDao, IColumnShowsSetDao, IDaoBase
    {
        /// <summary>
        /// 获取Bill_grid表中所有数据
        /// </summary>
        /// <returns></returns>
        public IList<Bill_grid> GetBillGrids()
        {
            return Session.GetAllEntity<Bill_grid>();
        }


        /// <summary>
        /// 获取所有列
        /// </summary>
        /// <param name="gridCode"></param>
        /// <param name="billGridColumns">被选中的列</param>
        /// <returns>未被选中的列</returns>
        public IList<Bill_column> GetColumns(string gridCode, out IList<Bill_gridColumn> billGridColumns)
        {
            // Starts empty so the out value is a list even when the query fails.
            billGridColumns = new List<Bill_gridColumn>();
            string where = "gridCode={0} order by sortIndex asc";
            try
            {
                billGridColumns = Session.GetEntityListByWhere<Bill_gridColumn>(where, new object[] { gridCode ?? string.Empty });
            }
            catch (Exception exp)
            {
                Log.WriteLog("获取 Bill_gridColumn 失败!" + exp.Message);
            }

            // Creates the sell-property column if absent, and adds it to the DFH grid when missing
            // there too.
            string whereSellProp = "columnName='销售属性'";
            if (Session.GetFristEntityByWhere<Bill_column>(whereSellProp) == null)
            {
                string insertSellProp = "insert into bill_column(columnname,columncode,modifytime,width)values('销售属性','productSellPropertys',{0},0)";
                Session.ExecuteNonQuery(insertSellProp, DateTime.Now);

                if (Session.GetFristEntityByWhere<Bill_gridColumn>("columnname='销售属性' and gridcode='DFH'", new object[0]) == null)
                {
                    // The new column takes the current maximum sortindex, so it shares the last
                    // position; with no DFH rows the null cast throws.
                    int index = (int)Session.ExecuteScalar("select max(sortindex) from bill_gridColumn where gridcode='DFH'");
                    string insertsellprop = "insert into bill_gridColumn(gridname,gridcode,columnname,columncode,sortindex,modifytime)\r\nvalues('待发货订单列表','DFH','销售属性','productSellPropertys'," + index.ToString() + ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
                    Session.ExecuteNonQuery(insertsellprop);
                }
            }

            AddColumn();
            string billClumnWhere = "columnCode not in (";
            IList<Bill_column> billColumns = null;
            // Returns only columns not already chosen for the grid; with none chosen, all columns.
            if (billGridColumns != null && billGridColumns.Count > 0)
            {
                foreach (Bill_gridColumn column in billGridColumns)
                {
                    billClumnWhere += "'" + EscapeSql(column.Columncode) + "' ,";
                }
                billClumnWhere = billClumnWhere.TrimEnd(',');
                billClumnWhere += ")";
                try
                {
                    billColumns = Session.GetEntityListByWhere<Bill_column>(billClumnWhere);
                }
                catch (Exception exp)
                {
                    Log.WriteLog("获取 Bill_column 失败!"+ exp.Message);
                }
            }
            else
            {
                try
                {
                    billColumns = Session.GetAllEntity<Bill_column>();
                }
                catch (Exception exp)
                {
                    Log.WriteLog("获取 Bill_column 失败!" + exp.Message);
                }
            }
            // Null when the column query failed.
            return billColumns;
        }

        public void AddColumn()
        {
        }

        /// <summary>
        /// 保存设置
        /// </summary>
        /// <param name="billGridColumns"></param>
        public void InsertOrUpdateOrDelete(IList<Bill_gridColumn> billGridColumns,string gridcode)
        {
            //删除当前表格的所有配置
            Session.DeleteByWhere<Bill_gridColumn>("Gridcode={0}", new object[] { gridcode ?? string.Empty });

            if (billGridColumns == null || billGridColumns.Count < 1)
            {
                return;
            }

            //插入列设置
            Session.InsertList(billGridColumns);
          
        }


        /// <summary>
        /// 修改列的宽度
        /// </summary>
        /// <param name="column"></param>
        public void UpdateBillColumn(Bill_column column)
        {
            if (column == null)
            {
                return;
            }
            Session.UpdateByWhere<Bill_column>(column, "columnname={0}", new object[] { column.Columnname });
        }
    }
}
