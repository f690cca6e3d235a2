// IManageDeleveryDao: no part of this tool holds it; written after the FCC tool's IManageDeleveryDao (projects/jalrero.SoldaFen), itself after the Amazon tool's, with this tool's namespace.
using System;
using System.Collections.Generic;
using jalrero.Common;
using jalrero.CaiGouDan.DbEntity;

namespace jalrero.CaiGouDan.IDao
{
    public interface IManageDeleveryDao
    {
        IList<Bill_deliveryAddress> GetBillDeliveryAddressesList();
        void Delete(int id);
        void SetDefult(int id);
        Bill_deliveryAddress GetBillDeliveryAddress(int id);
        void UpdateOrInsertDeliveryAddresses(Bill_deliveryAddress billDeliveryAddress);
    }
}
