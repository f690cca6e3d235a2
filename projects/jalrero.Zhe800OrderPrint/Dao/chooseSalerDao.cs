/*
 * Reads delivery addresses and writes back orders for the choose-after-sale screen through the
 * inherited Session. The default address is found with the isDefault=1 filter, a specific address
 * by id, and orders are updated one at a time by key.
 */
using System;
using jalrero.Zhe800OrderPrint.DbEntity;
using jalrero.Zhe800OrderPrint.IDao;
using System.Collections.Generic;
using Renrafen.DataBase;

namespace jalrero.Zhe800OrderPrint.Dao
{
    /// <summary>
    /// 订单-选择售后
    /// </summary>
    public class ChooseSalerDao : CommonBaseDao, IChooseSalerDao
    {
        /// <summary>
        /// 获取默认的收货地址
        /// </summary>
        /// <returns></returns>
        public Bill_deliveryAddress GetDefaultAddress()
        {
            return Session.GetFristEntityByWhere<Bill_deliveryAddress>("isDefault=1", null);
        }
        /// <summary>
        /// 保存订单信息
        /// </summary>
        /// <param name="orders"></param>
        public void SaveOrder(IList<Bill_order> orders)
        {
            // A null or empty list does nothing, so callers need not check before saving.
            if (orders == null || orders.Count < 1)
            {
                return;
            }
            foreach (Bill_order order in orders)
            {
                Session.UpdateByKey(order);
            }
        }

        public Bill_deliveryAddress GetDeliveryAddress(int id)
        {
            // The id is passed as the argument for the {0} placeholder rather than written into
            // the filter text.
            return Session.GetFristEntityByWhere<Bill_deliveryAddress>("id={0}",id);
        }
    }
}
