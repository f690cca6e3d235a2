/*
 * Inserts downloaded delivery addresses, skipping any whose online key is already in the stored
 * addresses.
 */
using jalrero.IxvonexOrderPrint.DbEntity;
using jalrero.IxvonexOrderPrint.IDao;
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;

namespace jalrero.IxvonexOrderPrint.Dao
{
    public class DownloadDeleveryByShopDao : CommonBaseDao, IDownloadDeleveryByShopDao
    {
        /// <summary>
        /// 批量插入地址
        /// </summary>
        /// <param name="billDeliveryAddress"></param>
        public void InsertDeliveryAddresses(List<Bill_deliveryAddress> billDeliveryAddress)
        {
            if (billDeliveryAddress == null || billDeliveryAddress.Count < 1)
            {
                return;
            }

            // When the stored addresses don't come back as a List, the cast yields null and
            // nothing is inserted.
            List<Bill_deliveryAddress> exsitAddress = this.Session.GetAllEntity<Bill_deliveryAddress>() as List<Bill_deliveryAddress>;
            if (exsitAddress == null)
            {
                return;
            }

            foreach (Bill_deliveryAddress address in billDeliveryAddress)
            {
                // The stored list is loaded once and never extended, so two incoming addresses
                // with the same key are both inserted.
                if (exsitAddress.FindIndex(p => p.Addressonlinekey == address.Addressonlinekey) < 0)
                {
                    Session.Insert<Bill_deliveryAddress>(address);
                }
            }
        }
    }
}
