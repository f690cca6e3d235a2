// IManageDeleveryDao: no part of this tool holds it; written after the 1688 order tool's IManageDeleveryDao (projects/jalrero.IxvonexOrderPrint/IDao/IManageDeleveryDao.cs), in this tool's namespace.
// IManageDeleveryDao: written from its implementer ManageDeleveryDao (its public members).
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using jalrero.AliC2MOrderPrint.Common;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IDao;

namespace jalrero.AliC2MOrderPrint.IDao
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
