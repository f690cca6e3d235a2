/*
 * Reads sender addresses and stores the sender chosen for orders. The default address is the first
 * row flagged isDefault=1, a specific address is fetched by id, and SaveOrder writes each edited
 * order back by key.
 */
using System.Collections.Generic;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.DbEntity;

namespace jalrero.OrderSaleCount.Dao
{
    public class ChooseSalerDao:CommonBaseDao,IChooseSalerDao
    {
        

        /// <summary>
        /// 得到默认的发货地址
        /// </summary>
        /// <returns></returns>
        public Bill_deliveryAddress GetDefaultAddress()
        {
             // If several rows carry isDefault=1, only the first one returned is used. If none
             // does, the result comes from GetFristEntityByWhere unchanged.
             return  Session.GetFristEntityByWhere<Bill_deliveryAddress>("isDefault=1");
            
        }
        /// <summary>
        /// 保存修改订单的发货人信息
        /// </summary>
        /// <param name="orders"></param>
        public void SaveOrder(IList<Bill_order> orders)
        {
            // A null or empty list writes nothing. Otherwise each order is updated by its own
            // call, in list order.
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
        /// 获取发货人的信息
        /// </summary>
        /// <param name="id">发货人ID</param>
        /// <returns></returns>
        public Bill_deliveryAddress GetDeliveryAddress(int id)
        {
            return Session.GetFristEntityByWhere<Bill_deliveryAddress>("id={0}", id);
        }
      
    }
}
