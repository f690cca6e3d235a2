/*
 * Reads delivery addresses and writes edited orders back through the Session inherited from
 * CommonBaseDao. Each method is a single query or a loop of key updates, and no state is kept
 * between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.Tool;
using Renrafen.CommonUtil;
using jalrero.SoldaFen.DbEntity;
using jalrero.SoldaFen.IDao;

namespace jalrero.SoldaFen.Dao
{
    public class ChooseSalerDao : CommonBaseDao, IChooseSalerDao
    {
        /// <summary>
        /// 获取默认地址
        /// </summary>
        public Bill_deliveryAddress GetDefaultAddress()
        {
            // Takes the first address flagged isDefault=1. If several rows carry the flag, only
            // one of them is returned.
            return Session.GetFristEntityByWhere<Bill_deliveryAddress>("isDefault=1");
        }

        /// <summary>
        /// 保存备注
        /// </summary>
        /// <param name="orders"></param>
        public void SaveOrder(IList<Bill_order> orders)
        {
            // Null or empty input does nothing.
            if (orders == null || orders.Count < 1)
            {
                return;
            }

            foreach (Bill_order order in orders)
            {
                Session.UpdateByKey<Bill_order>(order);
            }
        }

        public Bill_deliveryAddress GetDeliveryAddress(int id)
        {
            return Session.GetFristEntityByWhere<Bill_deliveryAddress>("id={0}", id);
            
        }
    }
}
