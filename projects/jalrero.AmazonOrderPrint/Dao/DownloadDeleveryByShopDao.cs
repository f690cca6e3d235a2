/*
 * Saves downloaded delivery addresses, skipping any whose online key is already stored.
 */
using System;
using System.Collections.Generic;
using jalrero.AmazonOrderPrint.IDao;
using jalrero.AmazonOrderPrint.DbEntity;

using Renrafen.ToolBox.Common;

namespace jalrero.AmazonOrderPrint.Dao
{
    public class DownloadDeleveryByShopDao : CommonBaseDao, IDownloadDeleveryByShopDao
    {
        #region IDownloadDeleveryByShopDao 成员

        public void InsertDeliveryAddresses(List<Bill_deliveryAddress> billDeliveryAddress)
        {
            if (billDeliveryAddress==null||billDeliveryAddress.Count<1)
            {
                return;
            }
            // All stored addresses are loaded once and searched in memory. If the result is null
            // or is not a List, the method returns without inserting anything.
            List<Bill_deliveryAddress> list = Session.GetAllEntity<Bill_deliveryAddress>() as List<Bill_deliveryAddress>;
            if (list == null)
            {
                return;
            }
            foreach (Bill_deliveryAddress address in billDeliveryAddress)
            {
                // Only the list loaded before the loop is checked, not addresses inserted earlier
                // in this loop. Two new addresses with the same key in one call are therefore both
                // inserted.
                if (list.FindIndex(p=>p.Addressonlinekey==address.Addressonlinekey)<0)
                {
                    Session.Insert<Bill_deliveryAddress>(address);
                }
            }

        }

        #endregion
    }
}
