// IManageDeleveryDao: the dao interface its callers use, written like the Taobao order tool's (projects/jalrero.OrderPrint/IDao); no part of this tool holds it (the Amazon tool's implementations, which this tool's follow, are in part 003).
using System;
using System.Collections.Generic;
using jalrero.Common;
using jalrero.TalvoVia.DbEntity;

namespace jalrero.TalvoVia.IDao
{
    public interface IManageDeleveryDao
    {
        IList<Bill_deliveryAddress> GetBillDeliveryAddressesList();
        void Delete(int id);
        void SetDefult(int id);
        Bill_deliveryAddress GetBillDeliveryAddress(int id);
        void UpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress);
        Bill_deliveryAddress GetDeliveryInfoByShopId(int shopId);
    }
}
