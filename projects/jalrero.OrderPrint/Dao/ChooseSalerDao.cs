/*
 * Reads sender addresses, either the one flagged isDefault=1 or one by id, and saves a list of
 * orders with one update per order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.OrderPrint.IDao;
using jalrero.OrderPrint.DbEntity;

namespace jalrero.OrderPrint.Dao
{
    public class ChooseSalerDao : CommonBaseDao, IChooseSalerDao
    {
        /// <summary>
        /// 获取默认发货信息
        /// </summary>
        /// <returns></returns>
        public Bill_deliveryAddress GetDefaultAddress()
        {
            // If more than one address is flagged default, the first row returned is used.
            return Session.GetFristEntityByWhere<Bill_deliveryAddress>("isDefault=1");
        }

        /// <summary>
        /// 保存订单
        /// </summary>
        /// <returns></returns>
        public void SaveOrder(IList<Bill_order> orders)
        {
            // Null or empty input saves nothing.
            if (orders == null || orders.Count < 1)
            {
                return;
            }
            foreach (Bill_order order in orders)
            {
                Session.UpdateByKey<Bill_order>(order);
            }
        }

        /// <summary>
        /// 销售地址
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Bill_deliveryAddress GetDeliveryAddress(int id)
        {
            return Session.GetFristEntityByWhere<Bill_deliveryAddress>("id={0}", id);
        }
    }
}
