/*
 * Stores downloaded delivery addresses and skips any address whose Addressonlinekey is already in
 * Bill_deliveryAddress.
 */
using System;
using System.Collections.Generic;
using jalrero.WeldeNo.IDao;
using Renrafen.DataUtil;
using jalrero.WeldeNo.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.WeldeNo.Dao
{
    public class DownloadDeleveryByShopDao:CommonBaseDao, IDownloadDeleveryByShopDao
    {
        /// <summary>
        /// 批量插入发货地址
        /// </summary>
        /// <param name="billDeliveryAddress"></param>
        public void InsertDeliveryAddresses(List<Bill_deliveryAddress> billDeliveryAddress)
        {
            if (billDeliveryAddress == null || billDeliveryAddress.Count < 1)
            {
                return;
            }
            // Stored rows are loaded once before the loop. If the result is not a
            // List<Bill_deliveryAddress>, nothing is inserted.
            var billDeliveryAddressList = this.Session.GetAllEntity<Bill_deliveryAddress>() as List<Bill_deliveryAddress>;
            if (billDeliveryAddressList == null)
            {
                return;
            }
            foreach (Bill_deliveryAddress address in billDeliveryAddress)
            {
                // Keys are checked only against the rows loaded above. Two new addresses with the
                // same key in one call are therefore both inserted.
                if (billDeliveryAddressList.FindIndex(p=>p.Addressonlinekey==address.Addressonlinekey)<0)
                {
                    this.Session.Insert<Bill_deliveryAddress>(address);   
                }
            }
        }
    }
    
}
