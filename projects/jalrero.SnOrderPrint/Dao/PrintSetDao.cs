// PrintSetDao: this tool's copy of the Pinduoduo tool's dao of the same name (part 124); no Suning part holds it (the Vipshop tool's copy).
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;

namespace jalrero.SnOrderPrint.Dao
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
            // Print settings are kept as one row; the always-true filter picks the first one.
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
            // Inserts or updates by key, so saving the entity from GetPrintSet overwrites that
            // single row.
            Session.InsertOrUpdateByKey(entity);
        }
        #endregion
    }
}
