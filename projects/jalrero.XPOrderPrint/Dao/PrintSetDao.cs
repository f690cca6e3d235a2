// PrintSetDao: the dao of PrintSetService (the printer setting of the single print dialog), this tool's copy of the Pinduoduo tool's dao of the
// same name (part 124); no part of this tool holds it.
using jalrero.XPOrderPrint.DbEntity;
using jalrero.XPOrderPrint.IDao;

namespace jalrero.XPOrderPrint.Dao
{
    /// <summary>
    /// 打印设置类
    /// </summary>
    public class PrintSetDao : CommonBaseDao, IPrintSetDao
    {
        /// <summary>
        /// 获取打印配置
        /// </summary>
        public Bill_printSet GetPrintSet()
        {
            // Print settings are kept as one row; the always-true filter picks the first one.
            return Session.GetFristEntityByWhere<Bill_printSet>("1=1");
        }

        /// <summary>
        /// 保存打印配置
        /// </summary>
        public void SavePrintSet(Bill_printSet entity)
        {
            Session.InsertOrUpdateByKey(entity);
        }
    }
}
