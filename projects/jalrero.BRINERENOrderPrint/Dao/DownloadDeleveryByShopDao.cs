/*
 * Saves delivery addresses, inserting only those whose Addressonlinekey is not already among the
 * stored Bill_deliveryAddress rows. A null or empty input inserts nothing. So does a stored list
 * that the as-cast cannot read as a List.
 */
using jalrero.BRINERENOrderPrint.DbEntity;
using jalrero.BRINERENOrderPrint.IDao;
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;

namespace jalrero.BRINERENOrderPrint.Dao
{
    public class DownloadDeleveryByShopDao : CommonBaseDao, IDownloadDeleveryByShopDao
    {
        /// <summary>
        /// 插入地址
        /// </summary>
        /// <param name="billDeliveryAddress"></param>
        public void InsertDeliveryAddresses(List<Bill_deliveryAddress> billDeliveryAddress)
        {
            if (billDeliveryAddress == null || billDeliveryAddress.Count < 1)
            {
                return;
            }
            List<Bill_deliveryAddress> billAddresslist = Session.GetAllEntity<Bill_deliveryAddress>() as List<Bill_deliveryAddress>;
            if (billAddresslist == null)
            {
                return;
            }
            foreach (var address in billDeliveryAddress)
            {
                // The lookup checks only rows loaded before the loop. Two new addresses with the
                // same key in one call are therefore both inserted.
                if (billAddresslist.FindIndex(p => p.Addressonlinekey == address.Addressonlinekey) < 0)
                {
                    Session.Insert(address);
                }
            }
        }
    }
}
