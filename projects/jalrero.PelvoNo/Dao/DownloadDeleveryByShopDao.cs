/*
 * Inserts downloaded delivery addresses that are not stored yet, matching them to stored rows by
 * the online address key.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;
using jalrero.PelvoNo.IDao;
using BeiKeSDK.Object.Order;
using jalrero.PelvoNo.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;

namespace jalrero.PelvoNo.Dao
{
    public class DownloadDeleveryByShopDao : CommonBaseDao, IDownloadDeleveryByShopDao
    {
        #region 保存送货地址

        /// <summary>
        /// 保存送货地址
        /// </summary>
        /// <param name="billDeliveryAddress"></param>
        /// <returns></returns>
        public void InsertDeliveryAddresses(List<Bill_deliveryAddress> billDeliveryAddress)
        {
            // Null or empty input does nothing.
            if (billDeliveryAddress == null || billDeliveryAddress.Count < 1)
            {
                return;
            }

            // All stored addresses are loaded once. If the result is not a
            // List<Bill_deliveryAddress>, the as cast gives null and nothing is inserted.
            var billDeliveryAddresses = Session.GetAllEntity<Bill_deliveryAddress>() as List<Bill_deliveryAddress>;
            if (billDeliveryAddresses == null)
            {
                return;
            }

            foreach (var address in billDeliveryAddress)
            {
                // An address is inserted only when no stored row has the same Addressonlinekey.
                // Addresses inserted during this loop are not added to the loaded list.
                if (billDeliveryAddresses.FindIndex(p => p.Addressonlinekey == address.Addressonlinekey) < 0)
                {
                    Session.Insert<Bill_deliveryAddress>(address);
                }
            }
            return;
        }
        #endregion
    }
}
