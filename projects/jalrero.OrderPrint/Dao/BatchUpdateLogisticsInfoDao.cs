/*
 * Writes an order marked as shipped back to bill_order by key; a null order is ignored rather than
 * raising an error.
 */
using jalrero.OrderPrint.IDao;
using jalrero.OrderPrint.DbEntity;

namespace jalrero.OrderPrint.Dao
{
    public class BatchUpdateLogisticsInfoDao : CommonBaseDao,IBatchUpdateLogisticsInfoDao
    {
        /// <summary>
        /// 将订单设置为已发货
        /// </summary>
        /// <param name="order"></param>
        public void Update(Bill_order order)
        {
            if (order != null)
            {
                Session.UpdateByKey<Bill_order>(order);
            }
        }
    }
}
