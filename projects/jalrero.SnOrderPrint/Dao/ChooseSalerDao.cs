/*
 * Reads delivery addresses for choosing a sender, and saves orders whose delivery address was
 * changed, with all the order updates in one transaction.
 */
using Renrafen.CommonUtil;

using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;
using System.Collections.Generic;

namespace jalrero.SnOrderPrint.Dao
{
    public class ChooseSalerDao : CommonBaseDao, IChooseSalerDao
    {
        /// <summary>
        /// 获取默认的联系人
        /// </summary>
        /// <returns></returns>
        public Bill_deliveryAddress GetDefaultAddress()
        {
            // Takes the first address flagged isDefault=1 across all shops, with no shop filter.
            return Session.GetFristEntityByWhere<
                jalrero.SnOrderPrint.DbEntity.Bill_deliveryAddress>("isDefault=1", null);
        }

        /// <summary>
        /// 保存订单，修改发货地址的订单
        /// </summary>
        /// <param name="orders"></param>
        public void SaveOrder(IList<Bill_order> orders)
        {
            if (orders == null || orders.Count < 1)
            {
                return;
            }
            var s = Session;
            try
            {
                // All orders are updated in one transaction. If any UpdateByKey throws, every
                // update in the batch is rolled back and the error is only logged, so the caller
                // cannot tell that the save failed.
                s.BeginTransaction();
                foreach (var order in orders)
                {
                    s.UpdateByKey(order);
                }
                s.Commit();
            }
            catch (System.Exception e)
            {
                s.Rollback();
                Log.WriteLog(e);
            }

        }

        /// <summary>
        /// 根据id获取地址
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Bill_deliveryAddress GetDeliveryAddress(int id)
        {
            return Session.GetFristEntityByWhere<
                jalrero.SnOrderPrint.DbEntity.Bill_deliveryAddress>("id={0}", id);
        }
    }
}
