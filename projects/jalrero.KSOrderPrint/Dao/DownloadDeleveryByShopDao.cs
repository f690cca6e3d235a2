// DownloadDeleveryByShopDao: no KS part holds it; this tool's copy of the AliC2M order tool's class of the same name (projects/jalrero.AliC2MOrderPrint), in this tool's namespace.
// DownloadDeleveryByShopDao: no part of this tool holds it; written after the Taobao order tool's DownloadDeleveryByShopDao (projects/jalrero.OrderPrint/Dao/DownloadDeleveryByShopDao.cs), in this tool's namespace.
using System.Collections.Generic;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IDao;

namespace jalrero.KSOrderPrint.Dao
{
    public class DownloadDeleveryByShopDao : CommonBaseDao, IDownloadDeleveryByShopDao
    {
        /// <summary>
        /// Inserts only addresses whose online key is not already stored; an empty input list does
        /// nothing.
        /// </summary>
        public void InsertDeliveryAddresses(List<Bill_deliveryAddress> billDeliveryAddress)
        {
            if (billDeliveryAddress == null || billDeliveryAddress.Count < 1) return;
            // The cast yields null if the session returns a list type other than List, and then
            // nothing is inserted at all.
            var addressList = Session.GetAllEntity<Bill_deliveryAddress>() as List<Bill_deliveryAddress>;
            if (addressList == null) return;
            foreach (var address in billDeliveryAddress)
            {
                // Duplicates within the incoming list are not detected, because the stored list is
                // read once before the loop and never updated with new inserts.
                if (addressList.FindIndex(p => p.Addressonlinekey == address.Addressonlinekey) < 0)
                    Session.Insert(address);
            }
        }
    }
}
