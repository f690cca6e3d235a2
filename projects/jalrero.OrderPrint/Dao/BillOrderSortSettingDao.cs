/*
 * Reads column definitions for order sort settings: either all bill_column rows or one column
 * looked up by its code.
 */
using System.Collections.Generic;
using jalrero.OrderPrint.IDao;
using jalrero.OrderPrint.DbEntity;

namespace jalrero.OrderPrint.Dao
{
    public class BillOrderSortSettingDao : CommonBaseDao, IBillOrderSortSettingDao
    {
        /// <summary>
        /// 获取所有列
        /// </summary>
        /// <returns></returns>
        public IList<Bill_column> GetAllColumn()
        {
            return Session.GetAllEntity<Bill_column>();
        }
        /// <summary>
        /// 根据列编码获取列
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public Bill_column GetColumnByColumnCode(string code)
        {
            // Single quotes in code are doubled before the value goes into the quoted literal.
            string where = " columncode='" + EscapeSql(code) + "'";
            // Only columnName and columnCode are fetched, and the first matching row is returned.
            return Session.GetFristEntityByWhere<Bill_column>(where, new object[0], new string[] { "columnName", "columnCode" });
        }
    }
}
