/*
 * Reads stored delivery addresses, either the one flagged as default or one by id, and writes a
 * list of orders back by their keys with one update per order.
 */
using jalrero.IxvonexOrderPrint.DbEntity;
using jalrero.IxvonexOrderPrint.IDao;
using System;
using System.Collections.Generic;
using System.Linq;

namespace jalrero.IxvonexOrderPrint.Dao
{
    public class ChooseSalerDao : CommonBaseDao, IChooseSalerDao
    {
        /// <summary>
        /// 获取默认地址
        /// </summary>
        /// <returns></returns>
        public Bill_deliveryAddress GetDefaultAddress()
        {
            // Returns the first row with isDefault=1; if several rows carry the flag, only one of
            // them comes back.
            return this.Session.GetFristEntityByWhere<Bill_deliveryAddress>("isDefault=1", null);
        }

        /// <summary>
        /// 保存订单
        /// </summary>
        /// <param name="orders"></param>
        public void SaveOrder(System.Collections.Generic.IList<Bill_order> orders)
        {
            if (orders == null || orders.Count < 1)
            {
                return;
            }
            foreach (Bill_order order in orders)
            {
                // No try here, so an exception stops the loop and the orders already updated stay
                // saved.
                Session.UpdateByKey<Bill_order>(order);
            }
        }

        public Bill_deliveryAddress GetDeliveryAddress(int id)
        {
            return Session.GetFristEntityByWhere<Bill_deliveryAddress>("id={0}", id);
        }
    }
}
