/*
 * Inserts buyer delivery addresses that are not stored yet, using Addressonlinekey to recognise
 * stored ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.OrderSaleQuery.IDao;
using jalrero.OrderSaleQuery.DbEntity;
using Open.Paipai.Util;
using jalrero.OrderSaleQuery.Common;

namespace jalrero.OrderSaleQuery.Dao
{
    /// <summary>
    /// 买家收获地址信息数据访问
    /// </summary>
    public class DownloadDeleveryByShopDao : CommonBaseDao, IDownloadDeleveryByShopDao
    {

        /// <summary>
        /// 插入收获地址信息
        /// </summary>
        /// <param name="billDeliveryAddress">收获地址信息列表</param>
        public void InsertDeliveryAddresses(List<Bill_deliveryAddress> billDeliveryAddress)
        {
            if (billDeliveryAddress == null||billDeliveryAddress.Count<1 )
            {
                return;
            }

            // All stored addresses are loaded once; if the result is not a List of this type, the
            // as-cast gives null and the method returns without inserting anything.
            List<Bill_deliveryAddress> existedbillDeliveryAddress = Session.GetAllEntity<Bill_deliveryAddress>() as List<Bill_deliveryAddress>;

            if (existedbillDeliveryAddress == null)
            {
                return;
            }

            foreach (Bill_deliveryAddress address in billDeliveryAddress)
            {
                // Only stored rows are checked, and the loaded list is not extended after an
                // insert, so two new addresses with the same key in one call are both inserted.
                if (existedbillDeliveryAddress.FindIndex(p => p.Addressonlinekey == address.Addressonlinekey) < 0)
                {
                    Session.Insert(address);
                }
            }
        }
    }
}
