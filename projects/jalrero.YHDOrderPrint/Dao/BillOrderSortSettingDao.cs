/*
 * Reads the column definitions used for sorting shipping-order columns, either all of them or the
 * first one that matches a column code.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using jalrero.YHDOrderPrint.IDao;
using Renrafen.DataUtil;
using jalrero.YHDOrderPrint.DbEntity;

// ReSharper disable once CheckNamespace
namespace jalrero.YHDOrderPrint.Dao
{
    /// <summary>
    /// 发货单列排序设置
    /// </summary>
    public class BillOrderSortSettingDao : CommonBaseDao, YHDOrderPrint.IDao.IBillOrderSortSettingDao
    {
        /// <summary>
        /// 获取列
        /// </summary>
        /// <returns></returns>
        public IList<Bill_column> GetAllColumn()
        {
            // Returns every row of the column table, with no filter or ordering.
            return Session.GetAllEntity<Bill_column>();
        }



        /// <summary>
        /// 根据列code获取列
        /// </summary>
        public Bill_column GetColumnByColumnCode(string code)
        {
            var lwhere = " columncode={0}";
            // The code is passed as a query parameter, along with the field names columnName and
            // columnCode; the first matching row is returned.
            return Session.GetFristEntityByWhere<Bill_column>(lwhere, new object[] { code }, new string[] {"columnName", "columnCode"});
        }
    }
}
