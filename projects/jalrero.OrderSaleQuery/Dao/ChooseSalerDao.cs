/*
 * Saves seller choices on orders and reads delivery addresses, all through the inherited Session.
 * The default address is the first row with isDefault=1, and a specific address is found by id.
 * SaveOrder updates each given order by key and does nothing for a null or empty list.
 */
using System.Collections.Generic;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IDao;
using Renrafen.ToolBox.Common;

namespace jalrero.OrderSaleQuery.Dao
{
    public class ChooseSalerDao: CommonBaseDao, IChooseSalerDao
    {
        public Bill_deliveryAddress GetDefaultAddress()
        {
           return Session.GetFristEntityByWhere<Bill_deliveryAddress>("isDefault=1");
        }

        public void SaveOrder(IList<Bill_order> orders)
        {
            if(orders == null || orders.Count < 1)
            {
                return;
            }
            // Orders are written one at a time with UpdateByKey, so each order needs a key that is
            // already stored.
            foreach (var bill_order in orders)
            {
                Session.UpdateByKey(bill_order);
            }   
        }
        public Bill_deliveryAddress GetDeliveryAddress(int id)
        {
            return Session.GetFristEntityByWhere<Bill_deliveryAddress>("id={0}", id);
        }
    }
}
