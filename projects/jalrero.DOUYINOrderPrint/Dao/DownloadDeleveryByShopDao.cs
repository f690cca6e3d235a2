/*
 * Saves delivery addresses into the local table and skips any whose Addressonlinekey is already
 * stored, so repeated downloads do not duplicate rows. Empty or null input does nothing.
 */
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Common.Preference;
using System;
using System.Collections.Generic;
using System.Linq;

namespace jalrero.DOUYINOrderPrint.Dao
{
    /// <summary>
    /// 更新发货地址
    /// </summary>
    public class DownloadDeleveryByShopDao : CommonBaseDao, IDownloadDeleveryByShopDao
    {
        
        /// <summary>
        /// 保存发货地址
        /// </summary>
        /// <param name="billDeliveryAddress"></param>
        public void InsertDeliveryAddresses(List<Bill_deliveryAddress> billDeliveryAddress)
        {
            if (billDeliveryAddress == null || billDeliveryAddress.Count < 1)
            {
                return;
            }
            // The 'as' cast gives null when the stored collection is not a
            // List<Bill_deliveryAddress>, and the method then inserts nothing. Matching uses only
            // the rows loaded here, so two inputs that share a key are both inserted.
            var exsitedDeliveryAddress = Session.GetAllEntity<Bill_deliveryAddress>() as List<Bill_deliveryAddress>;
            if (exsitedDeliveryAddress == null)
            {
                return;
            }
            foreach (var address in billDeliveryAddress)
            {
                if (exsitedDeliveryAddress.FindIndex(p => p.Addressonlinekey == address.Addressonlinekey) < 0)
                {
                    Session.Insert<Bill_deliveryAddress>(address);
                }
            }
        }      
    }
}
