// BillOrderSortSettingDao: no part of this tool holds it; written after the Taobao order tool's BillOrderSortSettingDao (projects/jalrero.OrderPrint/Dao/BillOrderSortSettingDao.cs), in this tool's namespace.
using System.Collections.Generic;
using jalrero.AliC2MOrderPrint.IDao;
using jalrero.AliC2MOrderPrint.DbEntity;

namespace jalrero.AliC2MOrderPrint.Dao
{
    /// <summary>
    /// Reads the list columns used for sort settings.
    /// </summary>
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
            // The code is escaped because it is quoted into the SQL.
            string where = " columncode='" + EscapeSql(code) + "'";
            // Loads only the name and code columns.
            return Session.GetFristEntityByWhere<Bill_column>(where, new object[0], new string[] { "columnName", "columnCode" });
        }
    }
}
