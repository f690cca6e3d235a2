// IManageDeleveryService: the senders (bill_deliveryAddress) that the print presenter (part 193), the sender chooser and the print settings list (and the default one); no part of this tool
// holds it, written from those callers.
using System.Collections.Generic;
using jalrero.YZOrderPrint.DbEntity;

namespace jalrero.YZOrderPrint.IService
{
    public interface IManageDeleveryService
    {
        IList<Bill_deliveryAddress> GetBillDeliveryAddressesList();
        void SetDefult(int id);
    }
}
