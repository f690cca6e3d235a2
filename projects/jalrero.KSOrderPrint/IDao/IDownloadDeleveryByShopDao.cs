// IDownloadDeleveryByShopDao: no KS part holds it; this tool's copy of the AliC2M order tool's class of the same name (projects/jalrero.AliC2MOrderPrint), in this tool's namespace.
// IDownloadDeleveryByShopDao: no part of this tool holds it; written after the Taobao order tool's IDownloadDeleveryByShopDao (projects/jalrero.OrderPrint/IDao/IDownloadDeleveryByShopDao.cs), in this tool's namespace.
// IDownloadDeleveryByShopDao: the dao interface of DownloadDeleveryByShopDao, written from it and its callers (no part holds it).
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IDao;

namespace jalrero.KSOrderPrint.IDao
{
    public interface IDownloadDeleveryByShopDao
    {
        void InsertDeliveryAddresses(List<Bill_deliveryAddress> billDeliveryAddress);
    }
}
