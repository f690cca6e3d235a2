/*
 * Updates stored orders from the given Bill_order, matching rows by its logistics number and order
 * code, each quoted with single quotes doubled.
 */
using System;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.IDao;

namespace jalrero.DDDDOrderPrint.Dao
{
    /// <summary>
    /// 发货单--操作类
    /// </summary>
    public class BillOrderExpressSearchDao : CommonBaseDao, IBillOrderExpressSearchDao
    {
        public void UpdateLogisticsMessage(Bill_order order)
        {
            Session.UpdateByWhere(order, "logisticsNo='" + EscapeSql(order.Logisticsno) + "' and orderCode='" + EscapeSql(order.Ordercode) + "'", null);
        }

        /// <summary>
        /// Null becomes an empty string.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }
    }
}
