/*
 * Imports delivery addresses fetched per shop and inserts only those whose online key is not
 * already stored. The stored addresses are read once before the loop, and each incoming address is
 * compared against them by Addressonlinekey.
 */
using System.Collections.Generic;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.DbEntity;

namespace jalrero.OrderSaleCount.Dao
{
    public class DownloadDeleveryByShopDao:CommonBaseDao,IDownloadDeleveryByShopDao
    {

        /// <summary>
        /// 批量插入Address地址信息
        /// </summary>
        /// <param name="billDeliveryAddress">实体集合</param>
        /// <returns></returns>
        public void InsertDeliveryAddresses(List<Bill_deliveryAddress> billDeliveryAddress)
        {
            // A null or empty input returns before the stored addresses are read.
            if(billDeliveryAddress==null || billDeliveryAddress.Count <1)
            {
                return;
            }

            // The stored set is loaded once. If the cast to List yields null, the method returns
            // without inserting anything.
            List<Bill_deliveryAddress>  allAddress = Session.GetAllEntity<Bill_deliveryAddress>() as List<Bill_deliveryAddress>;
            if(allAddress==null)
            {
                return;
            }
            foreach (Bill_deliveryAddress address in billDeliveryAddress)
            {
                List<Bill_deliveryAddress>  alladdresses = allAddress;
                // FindIndex returns -1 when no stored row has the same Addressonlinekey, and only
                // then is the address inserted.
                if (alladdresses.FindIndex(p => p.Addressonlinekey == address.Addressonlinekey) < 0)
                {
                    Session.Insert<Bill_deliveryAddress>(address);
                }
            }
        
        }
    }

}
