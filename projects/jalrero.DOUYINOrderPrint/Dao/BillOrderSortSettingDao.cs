/*
 * Reads bill_column definitions for sort settings: either all of them, or one looked up by its
 * column code.
 */
using jalrero.DOUYINOrderPrint.IDao;
using jalrero.DOUYINOrderPrint.DbEntity;
using Renrafen.DataUtil;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace jalrero.DOUYINOrderPrint.Dao
{
    /// <summary>
    /// 列排序字段Dao
    /// </summary>
    public class BillOrderSortSettingDao : CommonBaseDao, IBillOrderSortSettingDao, IDaoBase
    {
        /// <summary>
        /// 获取全部的列名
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
        public  Bill_column GetColumnByColumnCode(string code)
        {
            string strWhere = " columncode={0}";
            // Only the columnName and columnCode fields are requested, for the first row whose
            // code matches.
            return Session.GetFristEntityByWhere<Bill_column>(strWhere, new object[] { code }, new string[] { "columnName","columnCode" });

        }
        

    }
}
