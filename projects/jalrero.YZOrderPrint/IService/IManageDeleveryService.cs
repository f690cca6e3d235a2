// IManageDeleveryService: the senders (bill_deliveryAddress) that the print presenter (part 193), the sender chooser, the print settings and 发货人管理 list (and the default one, add, edit, delete); no part of this tool
// holds it, written from those callers.
using System.Collections.Generic;
using jalrero.YZOrderPrint.DbEntity;

namespace jalrero.YZOrderPrint.IService
{
    public interface IManageDeleveryService
    {
        IList<Bill_deliveryAddress> GetBillDeliveryAddressesList();
        void SetDefult(int id);
        void Delete(int id);
        Bill_deliveryAddress GetBillDeliveryAddress(int id);
        void UpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress);
    }
}
