// PrintSetDao: no part of this tool holds it; taken from the order query tool's (projects/jalrero.OrderSaleQuery/Dao/PrintSetDao.cs), the same class of this tool's family, in this tool's namespace.
using jalrero.WeldeNo.IDao;
using jalrero.WeldeNo.DbEntity;
using Open.Paipai.Util;

namespace jalrero.WeldeNo.Dao
{
    public class PrintSetDao : CommonBaseDao, IPrintSetDao
    {
        public Bill_printSet GetPrintSet()
        {
            // "1=1" takes the first row of the table, so the print settings are treated as a
            // single record.
            return Session.GetFristEntityByWhere<Bill_printSet>("1=1");
        }

        public void SavePrintSet(Bill_printSet entity)
        {
            // Inserts the record when its key is not stored yet, otherwise updates it.
            Session.InsertOrUpdateByKey<Bill_printSet>(entity);
        }
    }
}
