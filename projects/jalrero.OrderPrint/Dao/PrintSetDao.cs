/*
 * Reads and saves the print-settings record through the inherited Session; SavePrintSet inserts or
 * updates it by key.
 */
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IDao;

namespace jalrero.OrderPrint.Dao
{
    public class PrintSetDao : CommonBaseDao, IPrintSetDao
    {
        /// <summary>
        /// 得到设置实体
        /// </summary>
        /// <returns></returns>
        public Bill_printSet GetPrintSet()
        {
            // The 1=1 condition matches every row, so the first stored row is returned.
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
