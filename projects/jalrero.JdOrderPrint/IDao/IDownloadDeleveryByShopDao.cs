// IDownloadDeleveryByShopDao: the dao interface of DownloadDeleveryByShopDao, written from DownloadDeleveryByShopService (no part of this tool holds it).
using System.Collections.Generic;
using jalrero.JdOrderPrint.DbEntity;

namespace jalrero.JdOrderPrint.IDao
{
    public interface IDownloadDeleveryByShopDao
    {
        void InsertDeliveryAddresses(List<Bill_deliveryAddress> billDeliveryAddress);
    }
}
