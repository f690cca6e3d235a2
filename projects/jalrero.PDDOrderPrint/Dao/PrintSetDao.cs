/*
 * Reads and saves the single print settings record through the inherited Session. A read takes the
 * first row of the table, and a save inserts or updates the entity by its key.
 */
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IDao;

namespace jalrero.PDDOrderPrint.Dao
{
    /// <summary>
    /// 打印设置类
    /// </summary>
    public class PrintSetDao : CommonBaseDao, IPrintSetDao
    {
        #region 获取打印配置

        /// <summary>
        /// 获取打印配置
        /// </summary>
        /// <returns>返回配置实体</returns>
        public Bill_printSet GetPrintSet()
        {
            // The always-true filter "1=1" makes the first row of the table serve as the settings
            // record.
            return Session.GetFristEntityByWhere<Bill_printSet>("1=1");
        }

        #endregion

        #region 保存打印配置

        /// <summary>
        /// 保存打印配置
        /// </summary>
        /// <param name="entity">配置实体</param>
        public void SavePrintSet(Bill_printSet entity)
        {
            Session.InsertOrUpdateByKey(entity);
        }
        #endregion
    }
}
