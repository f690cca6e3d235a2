/*
 * Adds delivery addresses in bulk, skipping any whose online key is already stored; null or empty
 * input does nothing.
 */
using System;
using System.Collections.Generic;
using jalrero.ELMDDOrderPrint.DbEntity;
using jalrero.ELMDDOrderPrint.IDao;

namespace jalrero.ELMDDOrderPrint.Dao
{
    public class DownloadDeleveryByShopDao : CommonBaseDao, IDownloadDeleveryByShopDao
    {
        #region IDownloadDeleveryByShopDao 成员

        /// <summary>
        /// 批量插入发货地址
        /// </summary>
        /// <param name="billDeliveryAddress">发货地址实体列表</param>
        public void InsertDeliveryAddresses(List<Bill_deliveryAddress> billDeliveryAddress)
        {
            if ((null == billDeliveryAddress) || billDeliveryAddress.Count < 1)
            {
                return;
            }
            // If the session's result is not a List<Bill_deliveryAddress>, the as-cast gives null
            // and the method returns without inserting anything.
            List<Bill_deliveryAddress> list = Session.GetAllEntity<Bill_deliveryAddress>() as List<Bill_deliveryAddress>;
            if (null == list)
            {
                return;
            }
            foreach (Bill_deliveryAddress address in billDeliveryAddress)
            {
                // Only keys loaded before the loop are checked. Inserted items are not added to
                // list, so two inputs sharing a new key are both inserted.
                if (list.FindIndex(p => p.Addressonlinekey == address.Addressonlinekey) < 0)
                {
                    Session.Insert(address);
                }
            }
        }
        #endregion
    }
}
