/*
 * Inserts delivery address rows whose Addressonlinekey is not yet stored, comparing each incoming
 * address with all rows read once beforehand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.PelvaRix.DbEntity;
using jalrero.PelvaRix.IDao;
using RenrafenCommonUtil;
using RenrafenDataUtil;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.PelvaRix.Dao
{
    public class DownloadDeleveryByShopDao
        : CommonBaseDao,IDownloadDeleveryByShopDao
    {
        /// <summary>
        /// 插入配送模板
        /// </summary>
        /// <param name="billDeliveryAddress"></param>
        public void InsertDeliveryAddresses(List<Bill_deliveryAddress> billDeliveryAddress)
        {
            if (billDeliveryAddress == null || billDeliveryAddress.Count < 1)
            {
                return;
            }

            // The result is cast with as, so anything other than a List gives null and nothing is
            // inserted.
            List<Bill_deliveryAddress> deliveres = Session.GetAllEntity<Bill_deliveryAddress>() as List<Bill_deliveryAddress>;
            if (deliveres == null)
            {
                return;
            }
            foreach (var address in billDeliveryAddress)
            {
                // Only rows read before the loop are compared, so two incoming addresses sharing a
                // key are both inserted.
                if (deliveres.FindIndex(p => p.Addressonlinekey == address.Addressonlinekey) < 0)
                {
                    Session.Insert<Bill_deliveryAddress>(address);
                }
            }
        }
    }
}
