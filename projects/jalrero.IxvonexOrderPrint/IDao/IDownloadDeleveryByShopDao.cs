// IDownloadDeleveryByShopDao: written from its implementer DownloadDeleveryByShopDao (its public members).
using jalrero.IxvonexOrderPrint.DbEntity;
using jalrero.IxvonexOrderPrint.IDao;
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;

namespace jalrero.IxvonexOrderPrint.IDao
{
    public interface IDownloadDeleveryByShopDao
    {
        void InsertDeliveryAddresses(List<Bill_deliveryAddress> billDeliveryAddress);
    }
}
