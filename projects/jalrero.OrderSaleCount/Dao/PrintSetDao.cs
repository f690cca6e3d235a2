/*
 * Reads and saves the print settings as a single row. GetPrintSet takes the first row with no
 * condition ("1=1"), and SavePrintSet passes the entity to InsertOrUpdateByKey.
 */
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;


namespace jalrero.OrderSaleCount.Dao
{
    public class PrintSetDao:CommonBaseDao,IPrintSetDao
    {
        public Bill_printSet GetPrintSet()
        {
            return Session.GetFristEntityByWhere<Bill_printSet>("1=1");
        }
        public void SavePrintSet(Bill_printSet entity)
        {
             Session.InsertOrUpdateByKey<Bill_printSet>(entity);
        }
    }
}
