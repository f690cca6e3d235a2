// PrintSetDao: no part of this tool holds it; written after the Taobao order tool's PrintSetDao (projects/jalrero.OrderPrint/Dao/PrintSetDao.cs), in this tool's namespace.
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IDao;

namespace jalrero.AliC2MOrderPrint.Dao
{
    public class PrintSetDao : CommonBaseDao, IPrintSetDao
    {
        /// <summary>
        /// 得到设置实体
        /// </summary>
        /// <returns></returns>
        public Bill_printSet GetPrintSet()
        {
            // The print settings live in a single row; "1=1" takes whichever row comes first.
            return this.Session.GetFristEntityByWhere<Bill_printSet>("1=1");
        }
        /// <summary>
        /// 保存打印设置
        /// </summary>
        public void SavePrintSet(Bill_printSet entity)
        {
            // The key decides between insert and update, so saving twice keeps one row.
            this.Session.InsertOrUpdateByKey<Bill_printSet>(entity);
        }
    }
}
