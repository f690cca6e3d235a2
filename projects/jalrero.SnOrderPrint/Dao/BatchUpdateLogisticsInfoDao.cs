/*
 * Writes an order back to its existing row by key through the inherited Session; a null order is
 * ignored without error.
 */
using Renrafen.CommonUtil;

using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;


namespace jalrero.SnOrderPrint.Dao
{
    public class BatchUpdateLogisticsInfoDao : CommonBaseDao, IBatchUpdateLogisticsInfoDao
    {
        public void Update(Bill_order order)
        {
            if (order != null)
            {
                Session.UpdateByKey(order);
            }
        }
    }
}
