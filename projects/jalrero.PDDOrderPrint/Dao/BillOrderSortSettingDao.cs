/*
 * Reads the bill_column definitions used for order sorting, either every row or the first row with
 * a given column code.
 */
using System.Collections.Generic;
using jalrero.PDDOrderPrint.IDao;
using jalrero.PDDOrderPrint.DbEntity;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.PDDOrderPrint.Dao
{
    public class BillOrderSortSettingDao : CommonBaseDao, IBillOrderSortSettingDao, IDaoBase
    {
        /// <summary>
        ///  获取所有列
        /// </summary>
        /// <returns></returns>
        public IList<Bill_column> GetAllColumn()
        {
            return base.Session.GetAllEntity<Bill_column>();
        }

        public Bill_column GetColumnByColumnCode(string code)
        {
            string where =" columncode={0}";
            // A null code is matched as an empty string, and only the first matching row is
            // returned.
            return Session.GetFristEntityByWhere<Bill_column>(where, new object[] { code ?? string.Empty }, new string[] { "columnName", "columnCode" });
        }
    }
}
