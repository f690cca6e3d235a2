/*
 * Reads and saves print settings, kept as the first row of Bill_printSet.
 */
using jalrero.OrderSaleQuery.IDao;
using jalrero.OrderSaleQuery.DbEntity;
using Open.Paipai.Util;

namespace jalrero.OrderSaleQuery.Dao
{
    public class PrintSetDao : CommonBaseDao, IPrintSetDao
    {
        public Bill_printSet GetPrintSet()
        {
            // The filter 1=1 matches every row, so whichever row comes first is returned.
            return Session.GetFristEntityByWhere<Bill_printSet>("1=1");
        }

        public void SavePrintSet(Bill_printSet entity)
        {
            Session.InsertOrUpdateByKey<Bill_printSet>(entity);
        }
    }
}
