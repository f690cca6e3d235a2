// IDownloadDeleveryByShopDao: no part of this tool holds it; written after the Taobao order tool's IDownloadDeleveryByShopDao (projects/jalrero.OrderPrint/IDao/IDownloadDeleveryByShopDao.cs), in this tool's namespace.
// IDownloadDeleveryByShopDao: the dao interface of DownloadDeleveryByShopDao, written from it and its callers (no part holds it).
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IDao;

namespace jalrero.AliC2MOrderPrint.IDao
{
    public interface IDownloadDeleveryByShopDao
    {
        void InsertDeliveryAddresses(List<Bill_deliveryAddress> billDeliveryAddress);
    }
}
