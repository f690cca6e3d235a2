// PrintSetDao: the print settings (bill_printSet, one row) of PrintSetService; no part of this tool holds it, after the Taobao order tool's copy (part 174).
using jalrero.IxvonexOrderPrint.DbEntity;
using jalrero.IxvonexOrderPrint.IDao;

namespace jalrero.IxvonexOrderPrint.Dao
{
    public class PrintSetDao : CommonBaseDao, IPrintSetDao
    {
        public Bill_printSet GetPrintSet()
        {
            return this.Session.GetFristEntityByWhere<Bill_printSet>("1=1");
        }

        public void SavePrintSet(Bill_printSet entity)
        {
            this.Session.InsertOrUpdateByKey<Bill_printSet>(entity);
        }
    }
}
