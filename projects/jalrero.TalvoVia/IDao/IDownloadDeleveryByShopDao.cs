// IDownloadDeleveryByShopDao: the dao interface of DownloadDeleveryByShopDao, written from it and its callers (no part holds it).
using System;
using System.Collections.Generic;
using jalrero.TalvoVia.DbEntity;
using Renrafen.ToolBox.Common;

namespace jalrero.TalvoVia.IDao
{
    public interface IDownloadDeleveryByShopDao
    {
        void InsertDeliveryAddresses(List<Bill_deliveryAddress> billDeliveryAddress);
    }
}
