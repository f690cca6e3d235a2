// ChooseSalerDao: the sender the print dialogs offer (the default one, by id) and the orders keeping it; no part of this tool holds it, taken from the order query tool's copy (068_jalreroOrderSaleQueryDao).
using System.Collections.Generic;
using jalrero.YZOrderPrint.DbEntity;
using jalrero.YZOrderPrint.IDao;
using Renrafen.ToolBox.Common;

namespace jalrero.YZOrderPrint.Dao
{
    public class ChooseSalerDao: CommonBaseDao, IChooseSalerDao
    {
        public Bill_deliveryAddress GetDefaultAddress()
        {
           // Returns the first address flagged as default, or null if none is.
           return Session.GetFristEntityByWhere<Bill_deliveryAddress>("isDefault=1");
        }

        /// <summary>
        /// A null or empty list is a no-op. Each order is updated by its key, one call per order.
        /// </summary>
        public void SaveOrder(IList<Bill_order> orders)
        {
            if(orders == null || orders.Count < 1)
            {
                return;
            }
            foreach (var bill_order in orders)
            {
                Session.UpdateByKey(bill_order);
            }   
        }
        public Bill_deliveryAddress GetDeliveryAddress(int id)
        {
            return Session.GetFristEntityByWhere<Bill_deliveryAddress>("id={0}", id);
        }

        public IList<Bill_deliveryAddress> GetBillDeliveryAddressesList()
        {
            return Session.GetEntityListByWhere<Bill_deliveryAddress>("1={0} order by isdefault desc, id", 1);
        }

        /// <summary>
        /// 保存发货人（新的发货人插入）
        /// </summary>
        public void SaveDeliveryAddress(Bill_deliveryAddress address)
        {
            Session.InsertOrUpdateByKey(address);
        }

        public void DeleteDeliveryAddress(int id)
        {
            Session.DeleteByKey<Bill_deliveryAddress>(id);
        }
    }
}
