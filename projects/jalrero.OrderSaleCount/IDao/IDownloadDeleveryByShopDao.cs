// IDownloadDeleveryByShopDao: the interface of the order query tool's DownloadDeleveryByShopDao (no part holds it), written from its implementer's public members.
using Open.Paipai.Util;
using System.Collections.Generic;
using System.Linq;
using System;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;

namespace jalrero.OrderSaleCount.IDao
{
    public interface IDownloadDeleveryByShopDao
    {
        void InsertDeliveryAddresses(List<Bill_deliveryAddress> billDeliveryAddress);
    }
}
