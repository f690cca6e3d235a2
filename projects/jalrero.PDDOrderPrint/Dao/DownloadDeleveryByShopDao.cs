/*
 * Saves the delivery addresses downloaded for a shop, inserting only those whose Addressonlinekey
 * is not yet stored; addresses with keys already stored are skipped, not updated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.PDDOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using jalrero.PDDOrderPrint.IDao;

namespace jalrero.PDDOrderPrint.Dao
{
    public class DownloadDeleveryByShopDao : CommonBaseDao, IDownloadDeleveryByShopDao, IDaoBase
    {
        public void InsertDeliveryAddresses(List<Bill_deliveryAddress> billDeliveryAddress)
        {
            if (billDeliveryAddress == null || billDeliveryAddress.Count < 1)
            {
                return;
            }
            // The as-cast gives null if GetAllEntity returns another IList type, and then nothing
            // is inserted. Addresses inserted in the loop are not added to listaall, so two new
            // addresses with the same key are both inserted.
            List<Bill_deliveryAddress> listaall = Session.GetAllEntity<Bill_deliveryAddress>() as List<Bill_deliveryAddress>;
            if (listaall == null) return;

            foreach (Bill_deliveryAddress address in billDeliveryAddress)
            {
                if (listaall.FindIndex(p => p.Addressonlinekey == address.Addressonlinekey)<0)
                {
                    Session.Insert(address);
                }
            }
        }
    }
}
