using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Winform;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IDao;

namespace jalrero.AmazonOrderPrint.Dao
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
			// If the layout query throws, callers still get an empty list instead of null.
			billGridColumns = new List<Bill_gridColumn>();
			string strWhere = "gridCode={0} order by sortIndex asc";

			try
			{
				billGridColumns = Session.GetEntityListByWhere<Bill_gridColumn>(strWhere, gridCode);
			}
			catch (Exception ex)
			{
				Log.WriteLog("获取 Bill_gridColumn 失败!" + ex.Message);
			}

			// Seeds the 销售属性 column once, on the first call where it is missing.
			string strWhere1 = "columnName='销售属性'";
			var column = Session.GetFristEntityByWhere<Bill_column>(strWhere1);
			if (column == null)
			{
				string columnsql = "insert into bill_column(columnname,columncode,modifytime,width)" +
										   "values('销售属性','productSellPropertys',{0},0)";
				Session.ExecuteNonQuery(columnsql, DateTime.Now);
				// The DFH grid entry is only checked right after the column row has been inserted.
				// On later calls this step is skipped even if the grid entry is absent.
				var gridcolumn = Session.GetFristEntityByWhere<Bill_gridColumn>("columnname='销售属性' and gridcode='DFH'");
				if (gridcolumn == null)
				{
					// The new entry takes the current maximum sortindex as it is, without adding
					// one, so it shares that index with the last column.
					var maxsortIndex = (int)Session.ExecuteScalar("select max(sortindex) from bill_gridColumn where gridcode='DFH'");
					var insertsql = "insert into bill_gridColumn(gridname,gridcode,columnname,columncode,sortindex,modifytime)\r\n" +
									"values('待发货订单列表','DFH','销售属性','productSellPropertys'," + maxsortIndex + ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "')";
					Session.ExecuteNonQuery(insertsql);
				}
			}

			// Builds one placeholder per placed column. For three codes this gives "columnCode not
			// in ({0} ,{1} ,{2} )".
			string strColumnCode = "columnCode not in (";
			IList<Bill_column> columns = null;
			if (billGridColumns != null && billGridColumns.Count > 0)
			{
				var columnCodes = new List<object>();
				foreach (var item in billGridColumns)
				{
					strColumnCode = strColumnCode + "{" + columnCodes.Count + "} ,";
					columnCodes.Add(item.Columncode);
				}
				strColumnCode = strColumnCode.TrimEnd(',');
				strColumnCode += ")";
				try
				{
					columns = Session.GetEntityListByWhere<Bill_column>(strColumnCode, columnCodes.ToArray());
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
					columns = Session.GetAllEntity<Bill_column>();
				}
				catch (Exception ex)
				{
					Log.WriteLog("获取 Bill_column 失败!" + ex.Message);
				}

			}

			// Null if the column query threw.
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


		public void UpdateBillColumn(Bill_column column)
		{
			if (column == null)
			{
				return;
			}
			// Matches on column name, not the key, so every row with that name is updated.
			Session.UpdateByWhere(column, "columnname={0}", column.Columnname);
		}
	}
}
