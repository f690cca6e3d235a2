// OrderListDao: the tool's order list (its downloaded bill_order rows), which the main view shows; no part of this tool holds it, written after
// the other order tools' OrderListDao (the Mogujie tool's list, the Amazon tool's sort by the columns of 排序设置, part 003) with only what the list needs.
using System.Collections.Generic;
using System.Data;
using jalrero.WMOrderPrint.DbEntity;
using jalrero.WMOrderPrint.IDao;
using Renrafen.ToolBox.Tool;

namespace jalrero.WMOrderPrint.Dao
{
    public class OrderListDao : CommonBaseDao, IOrderListDao
    {
        /// <summary>
        /// 获取网店的订单（shopId 为0时取全部网店），不含已删除的；按排序设置的列和方式排列，没有设置时按下单时间倒序
        /// </summary>
        public IList<Bill_order> GetOrderList(int shopId)
        {
            string sortType = ToolServer.ConfigData.GetUserConfig("AppConfig", "WMOrderPrint", "SortType", "").Trim().ToUpper() == "DESC" ? "DESC" : "ASC";
            string sortColumn = string.Empty;
            // Only names that are bill_order columns reach the ORDER BY, in the table's own spelling.
            DataTable billOrderTable = Session.GetDataTable("select * from bill_order where 1=0");
            foreach (string item in ToolServer.ConfigData.GetUserConfig("AppConfig", "WMOrderPrint", "SortColumn", "").Split(','))
            {
                if (item.Trim().Length > 0 && billOrderTable.Columns.Contains(item.Trim()))
                {
                    sortColumn += billOrderTable.Columns[item.Trim()].ColumnName + " " + sortType + ",";
                }
            }
            string order = " order by " + (sortColumn.Length > 0 ? sortColumn.TrimEnd(',') : "tradetime desc");
            if (shopId > 0)
            {
                return Session.GetEntityListByWhere<Bill_order>("isdelete=0 and shopid={0}" + order, shopId);
            }
            return Session.GetEntityListByWhere<Bill_order>("isdelete=0" + order);
        }
    }
}
