/*
 * Reads and saves the print-settings record.
 */
using jalrero.PelvoNo.IDao;
using jalrero.PelvoNo.DbEntity;

namespace jalrero.PelvoNo.Dao
{
    public class PrintSetDao : CommonBaseDao, IPrintSetDao
    {
        #region 查询打印设置
        /// <summary>
        ///查询打印设置
        /// </summary>
        /// <returns></returns>
        public Bill_printSet GetPrintSet()
        {
            // The 1=1 filter matches every row, so this returns the first stored settings row.
            return Session.GetFristEntityByWhere<Bill_printSet>("1=1");
        }
        #endregion

        #region 修改和保存打印设置

        /// <summary>
        /// 修改和保存打印设置
        /// </summary>
        /// <param name="entity"></param>
        public void SavePrintSet(Bill_printSet entity)
        {
            // Inserts or updates the row depending on the entity's key.
            Session.InsertOrUpdateByKey<Bill_printSet>(entity);
        }
        #endregion
    }
}
