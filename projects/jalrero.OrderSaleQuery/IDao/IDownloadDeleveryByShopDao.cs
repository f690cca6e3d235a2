// IDownloadDeleveryByShopDao: the interface of the order query tool's DownloadDeleveryByShopDao (no part holds it), written from its implementer's public members.
using Open.Paipai.Util;
using System.Collections.Generic;
using System.Linq;
using System;
using jalrero.OrderSaleQuery.Common;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IDao;

namespace jalrero.OrderSaleQuery.IDao
{
    public interface IDownloadDeleveryByShopDao
    {
        void InsertDeliveryAddresses(List<Bill_deliveryAddress> billDeliveryAddress);
    }
}
