// PrintSetDao: this tool's print settings (one bill_printSet row), which no part of this tool holds; as the Taobao tool's (part 174).
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IDao;

namespace jalrero.JdOrderPrint.Dao
{
    public class PrintSetDao : CommonBaseDao, IPrintSetDao
    {
        /// <summary>
        /// 得到设置实体
        /// </summary>
        public Bill_printSet GetPrintSet()
        {
            return this.Session.GetFristEntityByWhere<Bill_printSet>("1=1");
        }

        /// <summary>
        /// 保存打印设置
        /// </summary>
        public void SavePrintSet(Bill_printSet entity)
        {
            this.Session.InsertOrUpdateByKey<Bill_printSet>(entity);
        }
    }
}
