// BillOrderSortSettingDao: the dao of BillOrderSortSettingService (排序设置), this tool's copy of the Pinduoduo tool's dao of the same name
// (part 124); no part of this tool holds it.
using System.Collections.Generic;
using jalrero.XPOrderPrint.IDao;
using jalrero.XPOrderPrint.DbEntity;
using Renrafen.ToolBox.Common;

namespace jalrero.XPOrderPrint.Dao
{
    public class BillOrderSortSettingDao : CommonBaseDao, IBillOrderSortSettingDao, IDaoBase
    {
        /// <summary>
        ///  获取所有列
        /// </summary>
        public IList<Bill_column> GetAllColumn()
        {
            return base.Session.GetAllEntity<Bill_column>();
        }

        /// <summary>
        /// Null code looks up an empty code; only name and code columns are loaded.
        /// </summary>
        public Bill_column GetColumnByColumnCode(string code)
        {
            string where = " columncode={0}";
            return Session.GetFristEntityByWhere<Bill_column>(where, new object[] { code ?? string.Empty }, new string[] { "columnName", "columnCode" });
        }
    }
}
